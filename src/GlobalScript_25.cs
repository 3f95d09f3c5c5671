/// <summary>
/// Empty subclass of GlobalScript_22; globalsmart attaches it to creature25.
/// </summary>
public class GlobalScript_25 : GlobalScript_22 { }
