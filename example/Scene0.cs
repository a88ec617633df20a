// Unity's part for scene 0, the main menu: the objects that mainmenu, HR_MainMenuHandler, networkManager,
// heyzap_menu and giris_google read, with their fields set as the scene would set them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public sealed class Scene0
{
    public mainmenu menu;
    public HR_MainMenuHandler handler;
    public networkManager network;
    public heyzap_menu ads;
    public giris_google google;
    public MonoBehaviour[] scripts => new MonoBehaviour[] { menu, handler, network, ads, google };

    /// <summary>Panels that the scene opens only when asked.</summary>
    static readonly string[] closed =
    {
        "garage_panel", "garage_alt_panel", "my_map_panel", "my_map_panel2", "my_map_alt_panel", "select_panel", "select_alt_bos", "game_setup_panel", "renk_panel",
        "color_geri_panel", "upgrade_geri_panel", "rims_geri_panel", "hediye_panel", "hediye_panel_araba",
        "para_kazanildi", "options2", "garajj_", "multi_panel", "room", "loadingscreen", "Canvass", "Faild",
        "MultiKismi", "arkadasPanel",
    };

    static Transform canvas;

    public static Scene0 Build()
    {
        canvas = new GameObject("Canvas", typeof(Canvas), typeof(RectTransform)).transform;
        var scene = new Scene0
        {
            network = new GameObject("networkManager", typeof(networkManager)).GetComponent<networkManager>(),
            handler = new GameObject("HR_MainMenuHandler", typeof(HR_MainMenuHandler)).GetComponent<HR_MainMenuHandler>(),
            menu = new GameObject("mainmenu", typeof(mainmenu)).GetComponent<mainmenu>(),
            ads = new GameObject("heyzap_menu", typeof(heyzap_menu)).GetComponent<heyzap_menu>(),
            google = new GameObject("giris_google", typeof(giris_google)).GetComponent<giris_google>(),
        };
        scene.handler.select_alt_bos = Ui("select_alt_bos", canvas);
        scene.menu.Handler = scene.handler.gameObject;
        scene.menu.sensivity_bar = Ui("sensivity_bar", canvas, 1, typeof(Scrollbar));
        scene.network.roomList = Ui("roomList", canvas, 2).transform;
        scene.google.Kulanici = Ui("Kulanici", canvas, 1, typeof(RawImage)).transform;
        Fill(scene.menu);
        Fill(scene.network);
        scene.ads.hediye_panel_araba = scene.menu.hediye_panel_araba;
        return scene;
    }

    /// <summary>A UI object under parent with the given components (an Image if none), and three
    /// children named 0, 1 and 2 with a Text each, for each level of depth.</summary>
    public static GameObject Ui(string name, Transform parent, int depth = 1, params Type[] types)
    {
        var ui = new GameObject(name, types.Length == 0 ? new[] { typeof(Image) } : types);
        ui.transform.parent = parent;
        for (int i = 0; i < 3 && depth > 0; i++) Ui(i.ToString(), ui.transform, depth - 1, typeof(Text));
        ui.SetActive(!closed.Contains(name));
        return ui;
    }

    /// <summary>Each public object field that is still empty gets a UI object of its name: fifteen for an array.</summary>
    static void Fill(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Ui(field.Name, canvas));
            else if (field.FieldType == typeof(GameObject[]))
                field.SetValue(script, Enumerable.Range(0, 15).Select(i => Ui(field.Name + i, canvas)).ToArray());
            else if (field.FieldType == typeof(Transform))
                field.SetValue(script, Ui(field.Name, canvas).transform);
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(script, Ui(field.Name, canvas, 1, field.FieldType).GetComponent(field.FieldType));
        }
    }
}
