/*
 * Exercises the helper library and the remaining common scripts through their public calls inside
 * the test engine. The class implements the mail, friend, shop, sign and rank callback interfaces
 * itself, so each manager initialised with this object reports into the ordered said log that the
 * tests assert. Root gives a fresh on-disk data folder, and Text reads a stored file back as
 * decoded text. Serve provides a loopback HTTP source for the downloads. Fill builds fully
 * populated protobuf messages for the round-trip test. Tests that run frames start with
 * Engine.Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using com.dorsavik.protobuf;
using com.lib.even;
using com.lib.manager;
using com.lib.net;
using com.lib.param;
using com.lib.program;
using ixranix.Scripts.Lib.Manager;
using ProtoBuf;
using TinyFrameWork;
using UnityEngine;
using Xunit;
using ComUI = com.lib.manager.UIManager;

// The helper library (002_com) and the leftovers of 001_Common, each called as a caller would.
[Collection("engine")]
public class ComLibraryTests : EmailInterFace, FriendInterFace, ShopInterFace, SignManager.SignInterFace, RankInterFace
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts with an empty log.
    /// </summary>
    private readonly List<string> said = new List<string>();
    public void AddEmailCallBack(EmailRespose ep) { said.Add("add " + ep.param); }
    /// <summary>
    /// The deleted mail ids arrive as a List&lt;object&gt;, which the mail test expects as "delall
    /// m2,m3".
    /// </summary>
    public void DelAllEmailCallBack(EmailRespose ep) { said.Add("delall " + string.Join(",", (List<object>)ep.param)); }
    public void DelOneEmailCallBack(EmailRespose ep) { said.Add("del " + ep.param); }
    public void GetFuJianCallBack(EmailRespose ep) { said.Add("get " + ep.param); }
    public void ReadEmailCallBack(EmailRespose ep) { said.Add("read " + ep.param); }
    public void AddFriendCallBack(FriendRespose fr) { said.Add("friend " + fr.data.name); }
    public void DelFriendCallBack(FriendRespose fr) { said.Add("unfriend " + fr.param); }
    public void Refeh(ShopRespose sp) { said.Add("shop " + sp.param); }
    public void Refeh(SignRespose sr) { said.Add("signs " + sr.param); }
    public void Sign() { said.Add("sign"); }
    public void BuSign() { said.Add("busign"); }

    private sealed class Num : IToolsParam { public int v; }

    private static string Root()
    {
        // A new GUID folder on each call keeps tests from reading each other's files. The trailing
        // "/" is there because callers append file names directly.
        Util.persistentDataPath = Path.Combine(Path.GetTempPath(), "comlib-" + Guid.NewGuid().ToString("N")) + "/";
        // Returns the full path of the "cm" subfolder with a trailing slash, ready for file names
        // such as "t.db".
        return Directory.CreateDirectory(Util.persistentDataPath + "cm").FullName + "/";
    }

    /// <summary>
    /// Stored files go through BufferManager.Decode before UTF-8 decoding, so the assertions
    /// compare the decoded text.
    /// </summary>
    private static string Text(string path) { return Encoding.UTF8.GetString(BufferManager.Decode(File.ReadAllBytes(path))); }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // Serves body to every request on a free loopback port until disposed.
    private static HttpListener Serve(byte[] body, out string url)
    {
        // Binding port 0 lets the OS pick a free loopback port. The probe is stopped so that
        // HttpListener can take the same port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener http = new HttpListener();
        http.Prefixes.Add(url);
        http.Start();
        // Every request gets the same body whatever its path, so f.bin, i.png and g.bin all return
        // the same 5000 bytes. Once the listener is disposed, GetContext throws and the catch ends
        // the loop. Because the thread is a background thread, it does not keep the process alive.
        new Thread(() => { try { while (true) { HttpListenerContext c = http.GetContext(); c.Response.OutputStream.Write(body, 0, body.Length); c.Response.Close(); } } catch (Exception) { } }) { IsBackground = true }.Start();
        return http;
    }

    [Fact]
    public void EventsReachTheirListenerAndNotAfterRemoval()
    {
        Engine.Reset();
        int sum = 0, got = 0;
        string sdk = null;
        // Worked sum: the first send adds 2. After the second registration, the send of 3 adds
        // only 30, so that registration replaced the first listener. The send after RemoveEvent
        // adds nothing, which gives 32.
        EventTools.RegisterEvent(9001, o => sum += (int)o); EventTools.SendEvent(9001, 2);
        EventTools.RegisterEvent(9001, o => sum += 10 * (int)o); EventTools.SendEvent(9001, 3);
        EventTools.RemoveEvent(9001); EventTools.SendEvent(9001, 5);
        // got becomes 4, and the 100 sent after RemoveEvent is not added.
        ResigterUtil.ResigterSystemCallBack(p => got += ((Num)p).v);
        EventUtil.SendEvent(RegisterType.SystemEvent, new Num { v = 4 });
        EventUtil.RemoveEvent(RegisterType.SystemEvent); EventUtil.SendEvent(RegisterType.SystemEvent, new Num { v = 100 });
        EventTools.RegisterEvent(100405, o => sdk = ((SDKData)o).msg);
        // The "Receive" message sent to SDKCall reaches the listener for 100405 as SDKData with
        // msg "paid". The Action call after it leaves that value unchanged.
        new GameObject("sdk").AddComponent<SDKCall>().gameObject.SendMessage("Receive", "paid");
        SDKCallBackUtil.Action("doPay");
        Assert.Equal((32, 4, "paid"), (sum, got, sdk));
    }

    [Fact]
    public void MailIsDeletedOnlyByItsRule()
    {
        EmailManager m = EmailManager.Instance;
        m.Init(this);
        // Only m2 carries an enclosure ("gold").
        foreach (string id in new[] { "m1", "m2", "m3" }) m.AddEmail(new EmailData(id, "gm", "hi", DateTime.Now, "text", id == "m2" ? "gold" : null));
        // Unread mail is refused: m1 can be deleted only after ReadEmail. m2 is still refused
        // after reading while its enclosure is uncollected.
        Assert.False(m.DelEmailOne("m1"));
        m.ReadEmail("m1"); Assert.True(m.DelEmailOne("m1"));
        m.ReadEmail("m2"); Assert.False(m.DelEmailOne("m2"));
        // The second getEnclosure adds no second "get" line. DelAllEmail then removes the read
        // mails m2 and m3, since m1 is already gone.
        m.getEnclosure("m2"); m.getEnclosure("m2"); m.ReadEmail("m3");
        m.DelAllEmail();
        Assert.Equal(new[] { "add m1", "add m2", "add m3", "read m1", "del m1", "read m2", "get gold", "read m3", "delall m2,m3" }, said);
    }

    [Fact]
    public void ManagersKeepChangeAndReportTheirData()
    {
        FriendManager.Instance.Init(this);
        FriendManager.Instance.AddFriend(new FriendData { friendId = "f1", name = "ann" });
        // Adding the same friendId again replaces the entry, so the lookup gives "bea", yet the
        // add callback fires both times.
        FriendManager.Instance.AddFriend(new FriendData { friendId = "f1", name = "bea" });
        Assert.Equal("bea", FriendManager.Instance.getFriendDataById("f1").name);
        FriendManager.Instance.DelFriend("f1");
        RankManager.Instance.Init(this);
        RankManager.Instance.AddItem(new RankData { id = 501, nick = "a" });
        // Same for ranks: id 501 ends up as one entry with nick "b".
        RankManager.Instance.AddItem(new RankData { id = 501, nick = "b" });
        ShopManager.Instance.Init(this);
        // getAllData is filled directly, so getShopDataByType(77) finds only 701.
        ShopManager.Instance.getAllData[701] = new ShopData { shopId = 701, type = 77 }; ShopManager.Instance.getAllData[702] = new ShopData { shopId = 702, type = 78 };
        // The refresh arrives through the event bus under EventId.ShopManager and reaches
        // Refeh(ShopRespose) as "shop new".
        EventTools.SendEvent((int)EventId.ShopManager, new ShopRespose(null, ShopManager.ShopType.Refeh, "new"));
        SignManager.Instance.Init(this);
        SignManager.Instance.getAllData[1] = new SignData { day = 1 }; SignManager.Instance.getAllData[2] = new SignData { day = 2 };
        // Sign logs "sign" and BuJian logs "busign", and afterwards both days count as signed.
        SignManager.Instance.Sign(1); SignManager.Instance.BuJian(2);
        EventTools.SendEvent((int)EventId.SignManager, new SignRespose(null, SignManager.SignType.Refeh, "week"));
        Assert.Equal(new[] { "friend ann", "friend bea", "unfriend f1", "shop new", "sign", "busign", "signs week" }, said);
        Assert.Equal(("b", 701, true, 0), (RankManager.Instance.getAllDataByList.Single(r => r.id == 501).nick, ShopManager.Instance.getShopDataByType(77).Single().shopId,
            SignManager.Instance.isSignByDay(1) && SignManager.Instance.isSignByDay(2), FriendManager.Instance.Count));
    }

    [Fact]
    public void TableRowIsAddedUpdatedSelectedAndDeletedOnDisk()
    {
        string cm = Root();
        // The table is registered in LocalTools.data and written as a JSON array of rows.
        LocalTools.InitDataBase("t.db");
        // The two calls with 0 append rows. The call with 1 and key "id" replaces the row whose id
        // matches and leaves the row that has no id field.
        LocalTools.SaveYinQing("t.db", 0, "{\"id\":1,\"name\":\"ann\"}", null, null);
        LocalTools.SaveYinQing("t.db", 0, "{\"no\":2,\"name\":\"bea\"}", null, null);
        LocalTools.SaveYinQing("t.db", 1, "id", "{\"id\":1,\"name\":\"cid\"}", null);
        Assert.Equal("[{\"id\":1,\"name\":\"cid\"},{\"no\":2,\"name\":\"bea\"}]", Text(cm + "t.db"));
        Assert.Equal("cid", ((List<ConfigTools>)LocalTools.SaveYinQing("t.db", 3, null, null, null))[0].data["name"]);
        // The call with 2 and key "id" leaves only the bea row, which is confirmed after dropping
        // the cached table and loading it again from disk.
        LocalTools.SaveYinQing("t.db", 2, "id", null, null);
        // InitDataBase throws ArgumentException for a name already in LocalTools.data, so the
        // entry is removed before reloading. Removing it again at the end lets later tests use the
        // name.
        LocalTools.data.Remove("t.db");
        LocalTools.InitDataBase("t.db");
        Assert.Equal("bea", LocalTools.Select("t.db").Single().data["name"]);
        // The call with 4 replaces the whole table with the given array, and numbers come back as
        // long (1L).
        LocalTools.SaveYinQing("t.db", 4, "[{\"z\":1}]", null, null);
        Assert.Equal("[{\"z\":1}]", Text(cm + "t.db"));
        Assert.Equal(1L, LocalTools.Select("t.db").Single().data["z"]);
        LocalTools.data.Remove("t.db");

        // Settings, near messages and friend messages are written under the given folder. Settings
        // go to "me.hsdb", and their number is read back as 3L.
        ConfigToolsManager.Init(cm);
        ConfigTools me = new ConfigTools();
        me.Set("lv", 3);
        ConfigToolsManager.SaveMe(me);
        ConfigToolsManager.SaveNearMsg("[\"近\"]");
        ConfigToolsManager.SaveFriendMsg("{\"f\":1}");
        Assert.Equal(("{\"lv\":3}", 3L, "[\"近\"]", "{\"f\":1}"), (Text(cm + "me.hsdb"), ConfigToolsManager.LoadMe().data["lv"], ConfigToolsManager.LoadNearMsg(null), ConfigToolsManager.LoadFriendMsg(null)));
    }

    [Fact]
    public void DownloadsALocalFileALoopbackFileAndAnImage()
    {
        Engine.Reset();
        new GameObject("res").AddComponent<ResourceManager>();
        Engine.RunFrame();
        string local = Path.GetTempFileName();
        File.WriteAllText(local, "local text");
        NetWorks.HttpData got = null;
        // The callback has already run by the next line, so a local load reports status 1 and the
        // file text before LoadAssets returns.
        ResourceManager.Instance.LoadAssets(local, p => got = (NetWorks.HttpData)p, LocalType.Data, ResourceManager.AssetsType.Assets);
        Assert.Equal((1, (object)"local text"), (got.status, got.data));
        byte[] body = new byte[5000];
        // Seed 7 makes the body the same on every run.
        new System.Random(7).NextBytes(body);
        using HttpListener http = Serve(body, out string url);
        List<string> seen = new List<string>();
        Assert.True(new DownLoadManager(url + "f.bin", body.Length, local + ".bin", d => seen.Add(d.currentLength + " " + d.speed + " " + d.finish)).Start());
        // The image is not there yet on the first request. After the Update loop the same call
        // returns the downloaded bytes.
        Assert.Null(ImageManager.Instance.SetImage(url + "i.png"));
        // DownLoadManager.Update is pumped every 50 ms, up to 100 times (about five seconds),
        // until the finished report appears.
        for (int i = 0; i < 100 && !seen.Contains("5000 4 True"); i++, Thread.Sleep(50)) DownLoadManager.Update();
        DownLoadManager.DesTory();
        Assert.Contains("5000 4 True", seen);
        Assert.Equal(body, File.ReadAllBytes(local + ".bin"));
        Assert.Equal(body, ImageManager.Instance.SetImage(url + "i.png"));
        seen.Clear();
        // The second download targets the existing local file and is expected to report length 0
        // together with finish true.
        Assert.True(new DownLoadManager(url + "g.bin", body.Length, local, d => seen.Add(d.currentLength + " " + d.finish)).Start());
        for (int i = 0; i < 100 && !seen.Contains("0 True"); i++, Thread.Sleep(50)) DownLoadManager.Update();
        Assert.Contains("0 True", seen);
    }

    [Fact]
    public void TimersFireInEngineFramesAndThreadPoolRunsWork()
    {
        Engine.Reset();
        TimerLock timers = new GameObject("timers").AddComponent<TimerLock>();
        List<string> fired = new List<string>();
        // The first timer fires twice, passing "x" as its data. The second timer stops only
        // through its own KillTimer at its third firing. Each round the second timer fires before
        // the first, and both are gone afterwards, so item.Count is 0.
        timers.AddTimer(300, 2, p => fired.Add("a" + ((LockData)p).fream + ((LockData)p).data), "x");
        timers.AddTimer(200, 0, p => { fired.Add("b" + ((LockData)p).fream); if (((LockData)p).fream == 3) timers.KillTimer(((LockData)p).id); });
        string ran = null;
        ManualResetEventSlim done = new ManualResetEventSlim();
        // The pool job runs apart from the frames, and done.Wait gives it up to five seconds.
        ixranix.Scripts.Manager.ThreadPool.Instance.OpenThread(o => { ran = (string)o; done.Set(); }, "job");
        for (int i = 0; i < 60; i++) Engine.RunFrame();
        Assert.True(done.Wait(5000));
        Assert.Equal(new[] { "b1", "a1x", "b2", "a2x", "b3" }, fired);
        // An empty Engine.Errors shows that no timer callback threw during the 60 frames.
        Assert.Equal((0, 0, "job"), (timers.item.Count, Engine.Errors.Count, ran));
    }

    [Fact]
    public void PopUpsLoadShowHideAndDestroy()
    {
        Engine.Reset();
        new GameObject("res").AddComponent<ResourceManager>();
        ComUI ui = new GameObject("ui").AddComponent<ComUI>();
        Engine.RunFrame();
        GameObject prefab = (GameObject)Resources.Load("pops/shop", typeof(GameObject));
        // The effect callback reads UIProxy.proxyId from the shown object, so the prefab must
        // carry one.
        if (prefab.GetComponent<UIProxy>() == null) prefab.AddComponent<UIProxy>();
        List<string> effects = new List<string>();
        ResigterUtil.ResigterEffectPlayCallBack(p => effects.Add(((EffectParam)p).type + " " + ((EffectParam)p).obj.GetComponent<UIProxy>().proxyId));
        // On hide the callback receives PopData whose item is the instantiated clone, named
        // "shop(Clone)".
        ui.hideDataCall["shop"] = p => effects.Add("hidden " + ((ComUI.PopData)p).item.name);
        // LoadPop creates the pop inactive and registers it under "shop" without showing it.
        ui.LoadPop("pops/shop", "shop");
        GameObject pop = ui.item["shop"];
        Assert.False(pop.activeSelf);
        ui.ShowPop("pops/shop", "shop");
        Assert.True(pop.activeSelf && pop.transform.parent == ui.transform);
        ui.HidePop("shop");
        // "bag" is shown from the same prefab path. Destroying "shop" takes effect only after the
        // next frame, when pop compares equal to null and one cached entry remains.
        ui.ShowPop("pops/shop", "bag"); ui.HidePopDestroy("shop");
        Engine.RunFrame();
        // Removes the effect callback so it cannot log into later tests.
        EventUtil.RemoveEvent(RegisterType.EffectPlay);
        Assert.True(pop == null && ui.cacheCount == 1);
        Assert.Equal(new[] { "Show shop", "Hide shop", "hidden shop(Clone)", "Show bag" }, effects);
    }

    private static object Fill(Type t, ref int n)
    {
        // Ints alternate in sign (1, -2, 3, -4), so negative values go through the encoding as
        // well. The shared counter gives every field a distinct value, so a field mixed up with
        // another would show up in the JSON.
        if (t == typeof(int)) return ++n % 2 == 0 ? -n : n;
        if (t == typeof(string)) return "s" + ++n;
        if (t == typeof(bool)) return true;
        object o = Activator.CreateInstance(t);
        foreach (PropertyInfo p in t.GetProperties().Where(p => p.IsDefined(typeof(ProtoMemberAttribute))))
        {
            // A list property gets one element and must already hold a list after construction,
            // because a null value would fail the IList cast.
            if (p.PropertyType.IsGenericType) ((IList)p.GetValue(o)).Add(Fill(p.PropertyType.GetGenericArguments()[0], ref n));
            else p.SetValue(o, Fill(p.PropertyType, ref n));
        }
        return o;
    }

    [Fact]
    public void ProtobufMessagesReadBackWhatWasWritten()
    {
        // Every type in the protobuf namespace is written and read back, and the two are compared
        // through their LitJson text.
        foreach (Type t in typeof(S2CLogin).Assembly.GetTypes().Where(t => t.Namespace == "com.dorsavik.protobuf"))
        {
            int n = 0;
            object sent = Fill(t, ref n);
            MemoryStream wire = new MemoryStream();
            Serializer.NonGeneric.Serialize(wire, sent);
            // The stream is rewound because Serialize leaves the position at its end.
            wire.Position = 0;
            Assert.Equal(LitJson.JsonMapper.ToJson(sent), LitJson.JsonMapper.ToJson(Serializer.NonGeneric.Deserialize(t, wire)));
        }
    }

    [Fact]
    public void MessageBoxesAndLeftoverScriptsRunInTheEngine()
    {
        Engine.Reset();
        GameObject prefab = (GameObject)Resources.Load("UICommonMessageBox");
        // The labels and buttons are added to the loaded prefab before ShowWindow, so the box can
        // find them by name.
        Child(Child(prefab, "BtnService"), "Btn-Label").AddComponent<UILabel>();
        Child(prefab, "content-Label").AddComponent<UILabel>();
        Array.ForEach(new[] { "BtnOK", "BtnCancle", "BtnClose" }, name => Child(prefab, name));
        UICommonMessageBox box = (UICommonMessageBox)TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_UICommonMessageBox);
        box.ResetWindow();
        string clicked = null;
        box.SetRightBtnCallBack(g => clicked = g.name);
        box.SetMsg("hi");
        // SendMessage("OnClick") reaches the button's OnClick handler the way a click would.
        GameUtility.FindDeepChild(box.gameObject, "BtnOK").gameObject.SendMessage("OnClick");
        Assert.Equal(("BtnOK", "hi", true), (clicked, GameUtility.FindDeepChild<UILabel>(box.gameObject, "content-Label").text, box.IsLock));
        GameUtility.FindDeepChild(box.gameObject, "BtnClose").gameObject.SendMessage("OnClick"); Assert.False(box.gameObject.activeSelf);
        Assert.Equal(UIWindowColliderMode.Normal, new GameObject("labels").AddComponent<UIMessageBoxLabelIcon>().windowData.colliderMode);
        new GameObject("db").AddComponent<InvDatabase>().items.Add(new InvBaseItem { id16 = 1, slot = InvBaseItem.Slot.Weapon });
        GameObject hero = new GameObject("hero");
        hero.AddComponent<EquipItems>().itemIDs = new[] { 1 };
        UISprite arrow = new GameObject("arrow").AddComponent<UISprite>();
        arrow.gameObject.AddComponent<FramesScripts>();
        new GameObject("nb").AddComponent<NewBehaviourScript>();
        // Five frames of 0.25 s each, reading the arrow's sprite name after every frame.
        List<string> frames = Enumerable.Range(0, 5).Select(i => { Engine.RunFrame(0.25f); return arrow.spriteName; }).ToList();
        // The flag is false after these scripts ran and is set back to true afterwards, so later
        // tests run with logging on.
        Assert.False(C5.Debuger.EnableLog);
        C5.Debuger.EnableLog = true;
        Assert.Equal(new[] { "箭头1", "箭头2", "箭头3", "箭头3", "箭头1" }, frames);
        InvEquipment eq = hero.GetComponent<InvEquipment>();
        // By now the EquipItems component is gone from hero and InvEquipment holds item 1 in the
        // weapon slot.
        Assert.True(eq.GetItem(InvBaseItem.Slot.Weapon).id == 1 && hero.GetComponent<EquipItems>() == null);
        EquipRandomItem random = new GameObject("btn").AddComponent<EquipRandomItem>();
        random.equipment = eq; random.gameObject.SendMessage("OnClick");
        Assert.Equal(0, eq.GetItem(InvBaseItem.Slot.Weapon).id);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ErrorPathsAnswerAsTheirCodeSays()
    {
        Engine.Reset();
        // A fresh empty folder has no saved data, so both loads return null.
        ConfigToolsManager.Init(Root());
        Assert.Null(ConfigToolsManager.LoadMe());
        Assert.Null(ConfigToolsManager.LoadFriendMsg(null));
        // An unknown table gives null from SaveYinQing and an empty result from Select.
        Assert.Null(LocalTools.SaveYinQing("none.db", 9, null, null, null));
        Assert.Empty(LocalTools.Select("none.db"));
        LocalTools.InitDataBase("e.db"); Assert.Throws<ArgumentException>(() => LocalTools.InitDataBase("e.db"));
        LocalTools.data.Remove("e.db");
        // A non-HTTP URL and a size of 0 both make Start return false.
        Assert.False(new DownLoadManager("ftp://127.0.0.1/f.bin", 10, "f.bin").Start());
        Assert.False(new DownLoadManager("http://127.0.0.1/f.bin", 0, "f.bin").Start());
        Assert.False(EmailManager.Instance.DelEmailOne("no-such-mail"));
        // Sending to an event with no listener must not throw.
        EventTools.SendEvent(9002, null); EventUtil.SendEvent("no-such-event");
        new GameObject("res").AddComponent<ResourceManager>();
        Engine.RunFrame();
        NetWorks.HttpData got = null;
        ResourceManager.Instance.LoadAssets("/no/such/file", p => got = (NetWorks.HttpData)p, LocalType.Data, ResourceManager.AssetsType.Assets);
        Assert.Equal(0, got.status);
        // The parse helpers return -1, -1f and false for text they cannot parse.
        Assert.Equal((-1, -1f, false, 12), ("x".getInt(), "x".getFloat(), "x".getBool(), "12".getInt()));
        // Encode and Decode round-trip the text, and 90 seconds formats as "00:01:30".
        Assert.Equal(("牌", "00:01:30"), (Util.Decode("牌".Encode()), Util.getTimerBySecond(90).ToString()));
    }
}
