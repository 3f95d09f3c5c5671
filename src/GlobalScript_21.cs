/// <summary>
/// Empty subclass of GlobalScript_22; globalsmart attaches it to creature21.
/// </summary>
public class GlobalScript_21 : GlobalScript_22 { }
