/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature11.
/// </summary>
public class GlobalScript_11 : GlobalScript_1 { }
