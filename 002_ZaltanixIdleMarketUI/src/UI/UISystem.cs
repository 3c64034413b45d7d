/*
 * Groups popup and effect handling behind one injectable object, whose two parts are created with
 * it. Popups are kept as a stack of names, and effects only write to the log.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zaltanix.IdleMarket.UI
{
    public class UISystem
    {
        public readonly PopupsSystem Popups = new PopupsSystem();
        public readonly EffectsSystem Effects = new EffectsSystem();
    }

    /// <summary>
    /// The popups shown, the current one on top. Each change is logged.
    /// </summary>
    public class PopupsSystem
    {
        public readonly Stack<string> shown = new Stack<string>();

        public void ShowWaitingServerResponsePopup()
        {
            Show("WaitingServerResponse");
        }

        public void ShowErrorPopup()
        {
            Show("Error");
        }

        public void HideCurrentPopup()
        {
            // Hiding with no popup shown does nothing. After the waiting popup and then the error
            // popup are shown, one hide removes Error and leaves WaitingServerResponse on top.
            if (shown.Count > 0)
            {
                Debug.Log("popup hidden: " + shown.Pop());
            }
        }

        private void Show(string popup)
        {
            shown.Push(popup);
            Debug.Log("popup shown: " + popup);
        }
    }

    public class EffectsSystem
    {
        public void ShowGemsExplosion()
        {
            Debug.Log("effect: gems explosion");
        }

        public void AddGemsAnimated(int amount, Vector2 from)
        {
            Debug.Log("effect: " + amount + " gems fly from " + from);
        }
    }
}
