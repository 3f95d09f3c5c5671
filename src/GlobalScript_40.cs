/// <summary>
/// Empty subclass of GlobalScript_31; globalsmart attaches it to creature40.
/// </summary>
public class GlobalScript_40 : GlobalScript_31 { }
