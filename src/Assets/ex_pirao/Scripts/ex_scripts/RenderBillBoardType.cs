/// <summary>
/// Three rendering modes with implicit values, so Normal equals zero.
/// </summary>
public enum RenderBillBoardType
{
	Normal,
	Horizontal,
	Vertical
}
