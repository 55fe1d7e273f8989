/// <summary>
/// Two weapon states with explicit values: UNARMED 0 and RELAX 8.
/// </summary>
public enum Weapon
{
	UNARMED = 0,
	RELAX = 8
}
