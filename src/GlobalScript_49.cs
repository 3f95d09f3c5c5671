/// <summary>
/// Empty subclass of GlobalScript_41; globalsmart attaches it to creature49.
/// </summary>
public class GlobalScript_49 : GlobalScript_41 { }
