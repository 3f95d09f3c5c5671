/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature5.
/// </summary>
public class GlobalScript_5 : GlobalScript_1 { }
