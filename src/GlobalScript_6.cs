/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature6.
/// </summary>
public class GlobalScript_6 : GlobalScript_1 { }
