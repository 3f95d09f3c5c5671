/// <summary>
/// Empty subclass of GlobalScript_31; globalsmart attaches it to creature39.
/// </summary>
public class GlobalScript_39 : GlobalScript_31 { }
