/// <summary>
/// Level-of-detail choices: Auto as -1, then Lod_0 to Lod_2 as 0 to 2.
/// </summary>
public enum lodselect
{
	Auto = -1,
	Lod_0,
	Lod_1,
	Lod_2
}
