/*
 * Order bubble: SetOrderIcon shows the dish's sprite from the food atlas, and SetButtonClick
 * replaces any earlier click handler, so only the latest callback runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WorldUI_Canvas_OrderTip : MonoBehaviour
{
    [SerializeField] private Image image;
    [SerializeField] private Button button;

    public void Awake()
    {
    }

    public void SetOrderIcon(string dishId)
    {
        DishesProto proto = DishesLib.GetProtoById(dishId);
        Sprite sprite = GameManager.M_SpriteAtlas.GetSprite("food", proto.GetShowSprite());
        image.sprite = sprite;
    }

    public void SetButtonClick(UnityAction callback)
    {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(callback);
    }
}
