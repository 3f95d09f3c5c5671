/// <summary>
/// Empty subclass of GlobalScript_1; globalsmart attaches it to creature9.
/// </summary>
public class GlobalScript_9 : GlobalScript_1 { }
