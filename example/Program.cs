// The host's part, for a console: runs the project's installer, creates the scene's objects through the
// engine stand-in, injects them, then reads one command a line from standard input and prints the state
// of the widget it touched. The stand-ins print the log lines as they come.
// Commands: research ID, upgrade, shop SKU, buy, quest TEXT, video, ad ID, wait SECONDS.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Zenject;
using Zaltanix.IdleMarket.Installers;
using Zaltanix.IdleMarket.Model;
using Zaltanix.IdleMarket.UI.Widgets;
using zaltanix.video;

var container = new DiContainer();
var installer = Engine.Create<MarketInstaller>("Installer");
container.Inject(installer);
installer.InstallBindings();

T Spawn<T>(string name) where T : Component
{
    var component = Engine.Create<T>(name);
    container.InjectGameObject(component.gameObject);
    return component;
}

var videoAds = Spawn<VideoAdSystem>("VideoAdSystem");
var research = Spawn<EpicResearchWidget>("EpicResearchWidget");
var shop = Spawn<ShopInAppWidget>("ShopInAppWidget");
var quest = Spawn<QuestInfoWidget>("QuestInfoWidget");
research.SetPurchaseCallback(() =>
{
    research.RefreshModels();
    research.RefreshVisuals();
});
var staticModel = container.Resolve<MarketGameStaticModel>();

Component touched = null;
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string argument = words.Length > 1 ? words[1] : "";
    Console.WriteLine("> " + line);
    switch (words[0])
    {
        case "research":
            research.SetResearch(argument);
            research.RefreshVisuals();
            touched = research;
            break;
        case "upgrade":
            research.OnUpgradeButtonClick();
            touched = research;
            break;
        case "shop":
            shop.SetInApp(staticModel.GetInApp(argument));
            shop.Refresh();
            touched = shop;
            break;
        case "buy":
            shop.BuyInApp();
            touched = shop;
            break;
        case "quest":
            quest.ShowInfo(argument, Resources.Load<Sprite>("quest_icon"));
            touched = quest;
            break;
        case "video":
            videoAds.ShowVideo("example", shown => Debug.Log("video shown: " + shown));
            touched = null;
            break;
        case "ad":
            VideoAdSystem.loadAd(int.Parse(argument));
            touched = null;
            break;
        case "wait":
            Engine.Run(double.Parse(argument, CultureInfo.InvariantCulture));
            break;
        default:
            Console.WriteLine("unknown command: " + words[0]);
            continue;
    }
    if (touched != null)
        Print(touched.gameObject);
}

// The widget's visible state: whether it is active, and the public state of each part.
static void Print(GameObject widget)
{
    Console.WriteLine(widget.name + (widget.activeSelf ? "" : " (inactive)"));
    for (int i = 0; i < widget.transform.childCount; i++)
    {
        var part = widget.transform.GetChild(i).gameObject;
        var state = part.GetComponents<Component>().SelectMany(component =>
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            var type = component.GetType();
            return type.GetFields(flags).Select(f => f.Name + "=" + f.GetValue(component))
                .Concat(type.GetProperties(flags).Select(p => p.Name + "=" + p.GetValue(component)));
        });
        Console.WriteLine("  " + part.name + (part.activeSelf ? "" : " (inactive)") + ": " + string.Join(", ", state));
    }
}
