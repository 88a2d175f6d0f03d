/*
 * Stand-in for the Flurry analytics agent: logged events are printed to the console.
 */
public class FlurryAgent
{
    public static readonly FlurryAgent Instance = new FlurryAgent();

    public void logEvent(string eventName)
    {
        System.Console.WriteLine("[event] " + eventName);
    }
}
