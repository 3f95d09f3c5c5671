/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature4.
/// </summary>
public class GlobalScript_4 : GlobalScript_1 { }
