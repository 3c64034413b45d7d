/*
 * A Unity component type for market buttons, with no members of its own.
 */
using UnityEngine;

namespace Zaltanix.IdleMarket.UI.Buttons
{
    public class MarketButton : MonoBehaviour
    {
    }
}
