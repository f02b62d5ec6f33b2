using UnityEngine;

/// <summary>
/// The game's root. The managers are made on first use and kept across scene loads on the "App"
/// object; once that object is gone the next access makes all of them anew.
/// </summary>
public static class App {
    static GameObject _root;
    static MgrAudio _audio;
    static MgrData _data;
    static MgrLevel _level;
    static MgrPrefab _prefab;
    static MgrTool _tool;
    static MgrUnlock _unlock;

    public static MgrAudio MgrAudio { get { Init(); return _audio; } }
    public static MgrData MgrData { get { Init(); return _data; } }
    public static MgrLevel MgrLevel { get { Init(); return _level; } }
    public static MgrPrefab MgrPrefab { get { Init(); return _prefab; } }
    public static MgrTool MgrTool { get { Init(); return _tool; } }
    public static MgrUnlock MgrUnlock { get { Init(); return _unlock; } }

    static void Init() {
        if (_root != null) {
            return;
        }
        _root = new GameObject("App");
        Object.DontDestroyOnLoad(_root);
        _audio = _root.AddComponent<MgrAudio>();
        _level = _root.AddComponent<MgrLevel>();
        _tool = _root.AddComponent<MgrTool>();
        _data = new MgrData();
        _prefab = new MgrPrefab();
        _unlock = new MgrUnlock();
    }
}
