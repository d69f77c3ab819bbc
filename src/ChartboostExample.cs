/*
 * Receives ad callbacks from ChartboostSDK for interstitials and rewarded videos, and turns each
 * one into a formatted line passed to AddLog. Each line carries the CBLocation and any error or
 * reward value. The two should-display callbacks also answer the SDK with the showInterstitial and
 * showRewardedVideo flags, so those fields decide whether a loaded ad is shown. The other fields
 * hold values for an immediate-mode GUI: a scroll position and rectangles, a scale, pixel sizes, a
 * list of log lines, and finger and panel positions for drag scrolling.
 */
using UnityEngine;
using System.Collections.Generic;
using ChartboostSDK;

public class ChartboostExample : MonoBehaviour {
	public Texture2D logo;
	public Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Log lines from the callbacks; the field has no initializer, so it is null until some code
	/// assigns it.
	/// </summary>
	List<string> delegateHistory;
	/// <summary>
	/// autocache, showInterstitial and showRewardedVideo start true; hasInterstitial and
	/// hasRewardedVideo start false, the bool default.
	/// </summary>
	bool autocache = true, showInterstitial = true, showRewardedVideo = true, hasInterstitial, hasRewardedVideo;
	int frameCount = 0;
	int BANNER_HEIGHT = 110;
	int REQUIRED_HEIGHT = 650;
	int ELEMENT_WIDTH = 190;
	bool ageGate = false, activeAgeGate = false;
	Rect scrollRect, scrollArea;
	Vector3 guiScale;
	float scale = 0;
	Vector2 beginFinger; float deltaFingerY; Vector2 beginPanel, latestPanel;

	void OnEnable() {
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void SetupDelegates() {
	}
	
	void Update () 
	{
	}

	void UpdateScrolling() {
	}
	
	void AddLog(string text) {
	}

	void OnGUI() {
	}
	
	void LayoutHeader() {

	}
	
	void LayoutToggles() {
	}
	
	void LayoutButtons() {
	}
	
	void LayoutAgeGate(int windowID) {
	}
	
	void OnDisable() {
	}
	
	void didInitialize(bool status)
	{
		AddLog (string.Format ("didInitialize: {0}", status));
	}
	
	
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
	{
		AddLog (string.Format ("didFailToLoadInterstitial: {0} at location {1}", error, location));
	}
	
	void didDismissInterstitial(CBLocation location)
	{
		AddLog (string.Format ("didDismissInterstitial: {0}", location));
	}
	
	void didCloseInterstitial(CBLocation location)
	{
		AddLog (string.Format ("didCloseInterstitial: {0}", location));
	}
	
	void didClickInterstitial(CBLocation location)
	{
		AddLog (string.Format ("didClickInterstitial: {0}", location));
	}
	
	void didCacheInterstitial(CBLocation location)
	{
		AddLog (string.Format ("didCacheInterstitial: {0}", location));
	}
	
	/// <summary>
	/// The SDK asks this before it shows an interstitial, and the answer is the current
	/// showInterstitial value. That value is logged with the location, so every decision appears in
	/// the history.
	/// </summary>
	bool shouldDisplayInterstitial(CBLocation location)
	{
		AddLog (string.Format ("shouldDisplayInterstitial @{0} : {1}", location, showInterstitial));
		return showInterstitial;
	}
	
	void didDisplayInterstitial(CBLocation location)
	{
		AddLog (string.Format ("didDisplayInterstitial: {0}", location));
	}
	
	void didFailToRecordClick(CBLocation location, CBClickError error)
	{
		AddLog (string.Format ("didFailToRecordClick: {0} at location: {1}", error, location));
	}
	
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		AddLog (string.Format ("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}
	
	void didDismissRewardedVideo(CBLocation location)
	{
		AddLog (string.Format ("didDismissRewardedVideo: {0}", location));
	}
	
	void didCloseRewardedVideo(CBLocation location)
	{
		AddLog (string.Format ("didCloseRewardedVideo: {0}", location));
	}
	
	void didClickRewardedVideo(CBLocation location)
	{
		AddLog (string.Format ("didClickRewardedVideo: {0}", location));
	}
	
	void didCacheRewardedVideo(CBLocation location)
	{
		AddLog (string.Format ("didCacheRewardedVideo: {0}", location));
	}
	
	/// <summary>
	/// The same check for rewarded videos, answered by showRewardedVideo.
	/// </summary>
	bool shouldDisplayRewardedVideo(CBLocation location)
	{
		AddLog (string.Format ("shouldDisplayRewardedVideo @{0} : {1}", location, showRewardedVideo));
		return showRewardedVideo;
	}
	
	/// <summary>
	/// reward is the amount the SDK reports for the completed view; it is logged as a number before
	/// the location.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		AddLog (string.Format ("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
	}
	
	void didDisplayRewardedVideo(CBLocation location)
	{
		AddLog (string.Format ("didDisplayRewardedVideo: {0}", location));
	}
	
	void didPauseClickForConfirmation()
	{
	}
	
	void willDisplayVideo(CBLocation location)
	{
		AddLog (string.Format ("willDisplayVideo: {0}", location));
	}
	
	/// <summary>
	/// Only writes TrackIAP to the Unity console.
	/// </summary>
	void TrackIAP()
	{
		Debug.Log("TrackIAP");
		
	}
}
