using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// The shop panel, with one tab panel for each ShopTab value, in that order.
    /// </summary>
    public class Shop : MonoBehaviour
    {
        [SerializeField]
        private List<GameObject> tabPanels = new List<GameObject>();

        public void ShowShop(ShopTab shopTab)
        {
            gameObject.SetActive(true);

            for (int i = 0; i < tabPanels.Count; i++)
            {
                tabPanels[i].SetActive(i == (int)shopTab);
            }
        }
    }
}
