/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature15.
/// </summary>
public class GlobalScript_15 : GlobalScript_1 { }
