/// <summary>
/// The kind of a guide point.
/// </summary>
public enum GuideType
{
	Other
}
