/*
 * Forwards game analytics events to static methods of an Android Java class, whose handle is
 * created lazily through the instance property. Each event method returns at once when the
 * IsTongJi switch is off. With the switch on, it logs the event to the Unity console (homePage
 * excepted) and makes the Java call only outside the Windows editor and only once the handle
 * exists. Init runs only on first access, so if the switch is off at that moment, the handle stays
 * null and later events are logged but never sent.
 */
using UnityEngine;

//游戏统计
public class StatisticsTool
{
    /// <summary>
    /// The single shared instance, created and initialised on the first read of instance.
    /// </summary>
    private static StatisticsTool _instance;             //唯一实例化
    /// <summary>
    /// Handle to the Java class. It is null in the Windows editor, when the switch was off at first
    /// access, and until Init runs.
    /// </summary>
    private  AndroidJavaClass statistical;              //统计类
    /// <summary>
    /// Fully qualified Java class name, set in the constructor and never changed afterwards.
    /// </summary>
    private readonly string AndroidLogClassName;

    public static StatisticsTool instance
    {
        get
        {
            // Init runs right after construction, and only on this first access.
            if (_instance == null)
            {
                _instance = new StatisticsTool();
                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The constructor is public, so new StatisticsTool() builds a separate object whose Init never
    /// runs and whose handle stays null. Events sent through that object are logged but never sent.
    /// </summary>
    public StatisticsTool()
    {
        AndroidLogClassName = "com.sdkUnityAccident.UnityApiNovAccident";
    }

    /// <summary> Init函数初始化 </summary>
    private void Init()
    {
        if (GameR.Instance.IsTongJi==false)
            return;
        // Creating the handle is skipped in the Windows editor. Every other platform attempts it.
        if (statistical == null && Application.platform != RuntimePlatform.WindowsEditor)
        {
            Debug.Log("+++ Init:________________________________________________");
            statistical = new AndroidJavaClass(AndroidLogClassName);
        }
    }
    /// <summary> 关卡开始 </summary>
    /// <param name="gameType">游戏类型;0表示线性游戏; 1表示关卡式游戏；</param>
    /// <param name="gameLevel">游戏关卡</param>
    public void startGameLevels(int gameType, int gameLevel)
    {
        if (GameR.Instance.IsTongJi == false)
            return;
        Debug.Log("+++ startGameLevels:" + gameType + " " + gameLevel);
        #region 调用Android
        // The platform check repeats the one in Init, and the null check covers a handle that was
        // never created.
        if (Application.platform != RuntimePlatform.WindowsEditor && statistical != null)
        {
            // Calls the Java static method of the same name, passing the two ints in order.
            statistical.CallStatic("startGameLevels", gameType, gameLevel);
        }
        #endregion
    }
    /// <summary> 关卡成功 </summary>
    /// <param name="gameType">游戏类型;0表示线性游戏; 1表示关卡式游戏；</param>
    /// <param name="gameLevel">游戏关卡</param>
    public void endGameLevels(int gameType, int gameLevel)
    {
        if (GameR.Instance.IsTongJi == false)
            return;
        Debug.Log("+++ endGameLevels:" + gameType + " " + gameLevel);
        #region 调用Android
        if (Application.platform != RuntimePlatform.WindowsEditor && statistical != null)
        {
            statistical.CallStatic("endGameLevels", gameType, gameLevel);
        }
        #endregion
    }
    /// <summary> 关卡失败 </summary>
    /// <param name="gameType">游戏类型;0表示线性游戏; 1表示关卡式游戏；</param>
    /// <param name="gameLevel">游戏关卡</param>
    public void quitGameLevels(int gameType, int gameLevel)
    {
        if (GameR.Instance.IsTongJi == false)
            return;
        Debug.Log("+++ quitGameLevels:" + gameType + " " + gameLevel);
        #region 调用Android
        if (Application.platform != RuntimePlatform.WindowsEditor && statistical != null)
        {
            statistical.CallStatic("quitGameLevels", gameType, gameLevel);
        }
        #endregion
    }
    /// <summary> 游戏中消耗物品 </summary>
    /// <param name="goodsName">物品名</param>
    /// <param name="amount">数量</param>
    /// <param name="position">具体事件</param>
    public void consumeGoods(string goodsName, int amount, string position)
    {
        if (GameR.Instance.IsTongJi == false)
            return;
        Debug.Log("+++ consumeGoods:" + goodsName + " " + amount + " " + position);
        #region 调用Android
        if (Application.platform != RuntimePlatform.WindowsEditor && statistical != null)
        {
            // Goods events pass name, amount and position to Java in that order.
            statistical.CallStatic("consumeGoods", goodsName, amount, position);
        }
        #endregion
    }
    /// <summary> 物品购买 </summary>
    /// <param name="goodsName">物品名</param>
    /// <param name="amount">数量</param>
    /// <param name="position">具体事件</param>
    public void buyGoods(string goodsName, int amount, string position)
    {
        if (GameR.Instance.IsTongJi == false)
            return;
        Debug.Log("+++ buyGoods:" + goodsName + " " + amount + " " + position);
        #region 调用Android
        if (Application.platform != RuntimePlatform.WindowsEditor && statistical != null)
        {
            statistical.CallStatic("buyGoods", goodsName, amount, position);
        }
        #endregion
    }
    /// <summary> 点击home键暂定游戏 </summary>
    public void homePage()
    {
        // Unlike the other events, homePage writes no console log before its Java call.
        if (GameR.Instance.IsTongJi == false)
            return;
        #region 调用Android
        if (Application.platform != RuntimePlatform.WindowsEditor && statistical != null)
        {
            statistical.CallStatic("homePage");
        }
        #endregion
    }
}
