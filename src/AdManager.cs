/*
 * Bridges the game to the Android Java class com.gamecontrol.GameManager for ads, toasts,
 * payments, floating windows and app exit, and most methods open that class through
 * AndroidJavaClass and call one of its static methods. CreateInstance builds a single CcClass
 * component on a GameObject that persists across scenes, and its Update sends Escape presses to
 * on_app_exit. The rewarded-video overload that takes an Action gives Java a VideoRewardListener
 * proxy, so Java can call back when the video completes. The overloads that take an ad_logic index
 * first go through can_show_ad, which rolls a random number against a table indexed by control_num
 * and that index.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using AdColony;
using UnityEngine.UI;

public class CcClass : MonoBehaviour
{

	public static string DAILY_REWARD_GIVED = "DAILY_REWARD_GIVED";

	/// <summary>
	/// -1 means unset, and Update keeps queuing get_control_num while it holds that value; since -1
	/// is never a valid array index, can_show_ad then lets every gated ad through.
	/// </summary>
	public  static int control_num = -1;

	public static string VIDEO_REWARD_GIVE_COUNT  = "VIDEO_REWARD_GIVE_COUNT";



    /// <summary>
    /// Milliseconds of the last call that delay_time_method let through; it starts at 0, so the
    /// first check passes.
    /// </summary>
    long old_time;
    public static CcClass mInstance;
    bool isDebug;//是否显示Debug信息


	string[] control_game_obj_names = new string[]
	{
		"Shop_001"
	};
	//检测是否是新的一天
	public bool checkNewDay()
	{
		// Any exception from the Java bridge is swallowed, and the method then reports a new day.
		try{
			AndroidJavaClass jclass = new AndroidJavaClass ("com.gamecontrol.GameManager");
			return jclass.CallStatic<bool>("checkNewDay");
		}catch(Exception){}

		return true;
	}
    // Use this for initialization
    public void Start()
    {

    }

    public void post_show_toast(string msg)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("post_show_toast", msg);
    }

    public void rewardFailed(string which_reward)
    {
        // Only the reward id "9" is logged; any other id does nothing.
        if(which_reward.Equals("9"))
        {
            Debug.LogError("用户取消奖励... " + which_reward);
        }
    }

    public void giveReward(string which_reward)
    {
        if(which_reward.Equals("9"))
        {
            Debug.LogError("给用户奖励... " + which_reward);
        }
    }

    public void on_app_exit()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("on_app_exit");
    }
    public static void CreateInstance()
    {
        // A second call finds mInstance set and does nothing, and DontDestroyOnLoad keeps the
        // component and its Escape handling alive across scene loads.
        if (mInstance == null)
        {
            GameObject instanceObject = new GameObject("CcClass");
            mInstance = instanceObject.AddComponent<CcClass>();
			GameObject.DontDestroyOnLoad(instanceObject);
        }
    }


    /// <summary>
    /// 后台显示视频广告，用来与服务器同步激活
    /// </summary>
    /// <param name="reward">Reward.</param>
    /// <param name="delay_time">Delay time.</param>
    public static void post_show_video(Action reward, long delay_time)
    {
        // Java receives a VideoRewardListener that wraps reward, and reward runs when Java calls
        // ShowVideoComplete on it.
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("post_show_video", new VideoRewardListener(reward), delay_time);
    }




    private bool delay_time_method(long delay_time)
    {
        // Ticks are 100 ns each, so dividing by 10000 gives milliseconds. Example: with old_time
        // 1000 and delay 500, a call at 1400 returns false and leaves old_time alone, while a call
        // at 1600 returns true and stores 1600.
        long time = DateTime.Now.Ticks / 10000;
        if (time - old_time > delay_time)
        {
            old_time = time;
            return true;
        }
        return false;
    }

    void showLog(string msg)
    {
        // isDebug is set just before the test, so each call logs.
        isDebug = true;
        if (isDebug)
        {
            Debug.LogError(msg);
        }
    }

	public void get_control_num()
	{
	}

	private static int[][] ad_logic;

    // Update is called once per frame
    public void Update () {

		Debug.logger.logEnabled = true;
		// In Unity the Android back button arrives as KeyCode.Escape.
		if (Input.GetKeyDown(KeyCode.Escape) ) {
			on_app_exit();
		}

		if (control_num == -1) {
			// Each frame in which control_num is -1 queues another get_control_num call two
			// seconds later.
			Invoke("get_control_num",2);
		}
	}


	private void set_obj_disable(string obj_path)
	{
		// GameObject.Find returns only active objects, so a missing or already inactive path is
		// skipped.
		GameObject go = GameObject.Find (obj_path);
		if (go != null) {
			go.SetActive (false);
		}
	}
    /// <summary>
    ///后台游戏显示跳转盒子
    /// </summary>
    public static void show_jump_float_windows()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("post_show_float_windows");
    }

    /// <summary>
    /// 后台游戏关闭跳转盒子
    /// </summary>
    public void close_jump_float_windows()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("post_close_float_windows");
    }

    /// <summary>
    /// 后台显示视频广告，用来与服务器同步激活
    /// </summary>
    /// <param name="video_ad_type">Video ad type.</param>
    /// <param name="delay_time">Delay time.</param>
    public static void post_show_video(int video_ad_type, long delay_time)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("post_show_video", video_ad_type, delay_time);
    }

    public static void post_show_inter(int video_ad_type, long delay_time)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("post_show_inter", video_ad_type, delay_time);
    }

    public static void post_show_banner(int video_ad_type, long delay_time)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("post_show_banner", video_ad_type, delay_time);
    }






    //关联逻辑投放广告 
    public static void post_show_video(int video_ad_type, long delay_time, int ad_logic)
    {
        // control_num selects the ad_logic row and ad_logic the column, and the ad is requested
        // only when the roll passes.
        if (can_show_ad(control_num, ad_logic))
        {
            post_show_video(video_ad_type, delay_time);
        }
    }

    private static bool can_show_ad(int ad_control_num, int ad_logic)
    {
        bool canShow = true;
        try
        {
            // Next(0, 100) gives 0–99, and <= makes a table value of 50 pass 51 of 100 rolls; 100
            // or more always passes. If the table is null or an index is out of range, the
            // exception is caught and canShow stays true.
            canShow = new System.Random().Next(0, 100) <= CcClass.ad_logic[ad_control_num][ad_logic];
        }
        catch (Exception)
        {
            Debug.LogError("出异常了...  can_show_ad ");
        }
        return canShow;
    }

    //关联逻辑投放广告 
    public static void post_show_inter(int inter_ad_type, long delay_time, int ad_logic)
    {
        if (can_show_ad(control_num, ad_logic))
        {
            post_show_inter(inter_ad_type, delay_time);
        }
    }

    public static void NutDBG_getTheButtonScript(GameObject the_gameObject)
    {
        // The object must carry a Button. Only listeners wired in the Inspector (persistent ones)
        // are counted, not those added with AddListener.
        Button.ButtonClickedEvent b0Event = the_gameObject.GetComponent<Button>().onClick;   //获取按钮的onclick,属于事件类型  
        for (int i = 0; i < b0Event.GetPersistentEventCount(); i++)
        {
			Debug.Log("Ugui_getTheButtonScript-->"+b0Event.GetPersistentTarget(i) + "."  +b0Event.GetPersistentMethodName(i) ) ;
        }
    }

    //获取plugin支付状态
    public static bool getStatre()
    {
        return true;
    }

    // Android用
    public static void do_pay(string product_key)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("do_pay", product_key);

    }

    /// <summary>
    ///退出游戏 
    /// </summary>
    public static void exit()
    {
        // Makes the same Java call as on_app_exit, but is static, so no CcClass instance is
        // needed.
        AndroidJavaClass jc = new AndroidJavaClass("com.gamecontrol.GameManager");
        jc.CallStatic("on_app_exit");
    }
}

/// <summary>
/// Implements the Java interface com.gamecontrol.RewardListener. Java calls are dispatched by
/// method name, so ShowVideoComplete must keep its exact name.
/// </summary>
class VideoRewardListener : AndroidJavaProxy
{
    private Action action;
    public VideoRewardListener(Action action) : base("com.gamecontrol.RewardListener")
    {
        this.action = action;
    }
    public void ShowVideoComplete()
    {
        action();
    }
}
