/// <summary>
/// Empty subclass of GlobalScript_22; globalsmart attaches it to creature29.
/// </summary>
public class GlobalScript_29 : GlobalScript_22 { }
