/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature2.
/// </summary>
public class GlobalScript_2 : GlobalScript_1 { }
