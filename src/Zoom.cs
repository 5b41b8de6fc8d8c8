/// <summary>
/// Three zoom states; none, the first, is the default value.
/// </summary>
public enum Zoom {
	none,
	zoomIn,
	zoomOut
}
