/// <summary>
/// The coin dialog. Only its flag is here: while coinbox is true the HUD is hidden.
/// </summary>
public class DialogueInApp {

    public static bool coinbox;
}
