// Stand-in for the Magnet ad SDK: no ad network here, so loading an interstitial answers
// ADS_NOT_LOADED and showing one ADS_NO_SHOW, sent to onMagnetEventReceived on the listener
// object, found by name, as the SDK's messages are.
using UnityEngine;

public class Magnet
{
    static readonly Magnet plugin = new Magnet();
    string listener;

    public static Magnet GetDefaultPlugin() => plugin;
    public void Initialize() { }
    public void SetTestMode(bool testMode) { }
    public void SetAdListener(string objectName) { listener = objectName; }
    public void LoadInterstitial(string id) { Send("ADS_NOT_LOADED"); }
    public void ShowInterstitial() { Send("ADS_NO_SHOW"); }

    void Send(string message)
    {
        if (listener != null) GameObject.Find(listener)?.SendMessage("onMagnetEventReceived", message);
    }
}
