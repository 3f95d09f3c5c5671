/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature14.
/// </summary>
public class GlobalScript_14 : GlobalScript_1 { }
