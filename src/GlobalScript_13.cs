/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature13.
/// </summary>
public class GlobalScript_13 : GlobalScript_1 { }
