/// <summary>
/// The page selector of the level list.
/// </summary>
public class SelectType1 : PageSelect
{
}
