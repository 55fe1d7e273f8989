/// <summary>
/// Three skin choices, SkinA to SkinC, valued 0 to 2.
/// </summary>
public enum skinselect
{
	SkinA,
	SkinB,
	SkinC
}
