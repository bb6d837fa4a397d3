/// <summary>
/// The game's five languages, whose order indexes C_Sound's per-language sound sets.
/// </summary>
public class C_Enums {
	public enum me_Local { ENG, FRA, ISP, PORT, RUS }
}
