/// <summary>
/// Empty subclass of GlobalScript_22; globalsmart attaches it to creature27.
/// </summary>
public class GlobalScript_27 : GlobalScript_22 { }
