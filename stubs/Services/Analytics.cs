// Stands in for the analytics and attribution services: Google Analytics (GAManager.analytics),
// the Facebook SDK's app events (FacebookManager), AppsFlyer (M_AppsFlyer) and the maker's
// purchase tracker (Percent.Event.PercentTracker). Nothing is sent; each report prints a line.
using UnityEngine;

public class GAManager : Singleton<GAManager>
{
    public Analytics analytics = new Analytics();

    public class Analytics
    {
        public void LogScreen(string screen)
        {
            Engine.Out.WriteLine("analytics: screen \"" + screen + "\"");
        }

        public void LogEvent(string category, string action, string label, long value)
        {
            Engine.Out.WriteLine("analytics: event " + category + " / " + action + " / " + label + " / " + value);
        }
    }
}

public class FacebookManager : Singleton<FacebookManager>
{
    public void LogEvent(string eventName, double value)
    {
        Engine.Out.WriteLine("facebook: event " + eventName + " " + value);
    }
}

public class M_AppsFlyer : Singleton<M_AppsFlyer>
{
    public void TrackRichEvent(string eventName, string revenue, string contentType)
    {
        Engine.Out.WriteLine("appsflyer: event " + eventName + " revenue " + revenue + " " + contentType);
    }
}

namespace Percent.Event
{
    public class PercentTracker : MonoBehaviour
    {
        public void triggerInAppPurchase(string iapCode)
        {
            Engine.Out.WriteLine("tracker: in-app purchase " + iapCode);
        }
    }
}
