/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature8.
/// </summary>
public class GlobalScript_8 : GlobalScript_1 { }
