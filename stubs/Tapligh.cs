// Stand-in for the Tapligh ad SDK: no ad network here, so every ShowAd answers NO_AD_READY
// through the SDK's own show listener. No ad is ever watched, so the reward listener is only kept.
using System;

public enum ShowAdResult
{
    BAD_TOKEN_USED, INTERNAL_ERROR, NO_AD_READY, NO_INTERNET_ACSSES, AD_VIEWED_COMPLETELY,
    AD_CLICKED, AD_IMAGE_CLOSED, AD_VIDEO_CLOSED_AFTER_FULL_VIEW, AD_VIDEO_CLOSED_ON_VIEW
}

public class TaplighInterface
{
    public static TaplighInterface Instance { get; } = new TaplighInterface();
    public Action<ShowAdResult, string> OnShowAdListener;
    public Action<string> OnGetRewardFinishedListener;

    public void InitializeTapligh(string token) { }

    public void ShowAd(string unitCode)
    {
        OnShowAdListener?.Invoke(ShowAdResult.NO_AD_READY, "");
    }
}
