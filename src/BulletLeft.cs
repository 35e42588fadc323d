using UnityEngine;
using DG.Tweening;

/// <summary>
/// Left-moving bullet; it is destroyed after destroyTime seconds.
/// </summary>
public class BulletLeft : MonoBehaviour
{
    //弾が移動する時間
    private float destroyTime = 5;
    //削除までの時間をカウント
    private float destroyCount = 0;
    // Start is called before the first frame update
    void Start()
    {
        transform.DOLocalMove(new Vector2(-20f, 0f), 1f).SetEase(Ease.InOutQuad).SetRelative();
    }

    // Update is called once per frame
    void Update()
    {
        destroyCount += Time.deltaTime;
        // Lives 5 seconds even though the move itself takes one.
        if (destroyCount >= destroyTime)
        {
            Destroy(this.gameObject);
        }
    }
}
