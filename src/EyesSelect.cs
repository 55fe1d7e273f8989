/// <summary>
/// Sixteen numbered eye choices, Type0 to Type15, valued 0 to 15.
/// </summary>
public enum eyesselect
{
	Type0,
	Type1,
	Type2,
	Type3,
	Type4,
	Type5,
	Type6,
	Type7,
	Type8,
	Type9,
	Type10,
	Type11,
	Type12,
	Type13,
	Type14,
	Type15
}
