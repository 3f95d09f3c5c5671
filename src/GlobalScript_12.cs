/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature12.
/// </summary>
public class GlobalScript_12 : GlobalScript_1 { }
