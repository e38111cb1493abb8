/*
 * ItemDone adds a point when increamentScore is set, then raises events based on
 * GameManager.GM.enemiesDefeated. AllItem fires when that count equals levelEnemies, NoOfItems
 * when it equals Items_Num, and ThisItem fires on every call. The comparisons read the counts
 * after Score has run.
 */
using UnityEngine;

public class ItemOnDead : MonoBehaviour
{
    public enum EnableAfter
    {
        AllItemDone = -1,
        ThisItemDonw = 0,
        NumberOfItems = 1
    }
    public enum DisableAfter
    {
        AllItemKilledDisableAfter = -1,
        ThisItemKilledDisableAfter = 0,
        NumberOfItemDisableAfter = 1
    }

    public bool increamentScore;
    [SerializeField] public CustomEvents ThisItem;
    [SerializeField] public CustomEvents AllItem;
    [SerializeField] public CustomEvents NoOfItems;
    public int Items_Num;

    public void ItemDone()
    {
        if (increamentScore)
        {
            GameManager.GM.Score(1);
        }

        if (GameManager.GM.enemiesDefeated == GameManager.GM.levelEnemies)
        {
            AllItem.Invoke();
        }
        if (GameManager.GM.enemiesDefeated == Items_Num)
        {
            NoOfItems.Invoke();
        }
        ThisItem.Invoke();
    }
}
