/// <summary>
/// Empty subclass of GlobalScript_22; globalsmart attaches it to creature26.
/// </summary>
public class GlobalScript_26 : GlobalScript_22 { }
