/*
 * Runs the title screen. D loads SampleScene. A slides the how-to panel down to anchor (0,0).
 * While the panel is shown, any key slides it back up to y = 650. HowToON records which state is
 * active, so the keys are read differently in each.
 */
using UnityEngine;
using UnityEngine.SceneManagement;//シーン遷移に必要
using DG.Tweening; //  DOTween使用に必要(基本機能)
using DG.Tweening.Core; //  DOTween使用に必要(DOGetter＜T＞を取得)
using DG.Tweening.Plugins.Options; //  DOTween使用に必要(オプション)


public class start : MonoBehaviour
{
    //RectTransform をメンバー変数として用意する
    RectTransform rectTransform;

    private int HowToON = 0;

    // Start is called before the first frame update
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (HowToON == 0)
        {
            // D and A are checked separately in the same frame, so pressing both at once starts
            // the load and the slide together.
            if (Input.GetKeyDown(KeyCode.D))
            {
                SceneManager.LoadScene("SampleScene");
            }
            if (Input.GetKeyDown(KeyCode.A))
            {
                UIDown();
                HowToON = 1;
            }
        }
        else
        {
            // HowToON becomes 1 in the frame A is pressed, so this check first runs on the next
            // frame. The same A press therefore does not close the panel again.
            if (Input.anyKeyDown)
            {
                UIUp();
                HowToON = 0;
            }
        }
    }

    //カンバスUI_DOTween移動
    private void UIDown()
    {
        rectTransform.DOAnchorPos(new Vector2(0f, 0f), 0.3f);
    }

    //カンバスUI_DOTween移動
    private void UIUp()
    {
        rectTransform.DOAnchorPos(new Vector2(0f, 650f), 0.3f);
    }
}
