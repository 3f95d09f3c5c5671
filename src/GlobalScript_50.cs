/// <summary>
/// Empty subclass of GlobalScript_41; globalsmart attaches it to creature50.
/// </summary>
public class GlobalScript_50 : GlobalScript_41 { }
