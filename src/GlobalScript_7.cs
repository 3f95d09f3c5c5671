/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature7.
/// </summary>
public class GlobalScript_7 : GlobalScript_1 { }
