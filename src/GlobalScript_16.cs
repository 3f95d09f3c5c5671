/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature16.
/// </summary>
public class GlobalScript_16 : GlobalScript_1 { }
