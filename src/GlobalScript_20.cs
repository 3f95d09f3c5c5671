/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature20.
/// </summary>
public class GlobalScript_20 : GlobalScript_1 { }
