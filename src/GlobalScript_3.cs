/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature3.
/// </summary>
public class GlobalScript_3 : GlobalScript_1 { }
