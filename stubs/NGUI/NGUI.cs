// Stand-in for NGUI, the scripts' UI plug-in: widgets that hold what the scripts set, and
// NGUITools. Nothing is drawn; the host reads the labels.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width;
    public int height;
}

public class UILabel : UIWidget
{
    public string text = "";
    public Color effectColor = Color.black;
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public UIAtlas atlas;

    public void MarkAsChanged()
    {
    }
}

public class UIAtlas : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIGrid : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

public class UIScrollBar : MonoBehaviour
{
    public float value;
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    public static void Destroy(Object obj)
    {
        Object.Destroy(obj);
    }
}
