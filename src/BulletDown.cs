using UnityEngine;
using DG.Tweening;

/// <summary>
/// Downward bullet with the same 20-unit, one-second relative tween as the others.
/// </summary>
public class BulletDown : MonoBehaviour
{
    //弾が移動する時間
    private float destroyTime = 5;
    //削除までの時間をカウント
    private float destroyCount = 0;
    // Start is called before the first frame update
    void Start()
    {
        transform.DOLocalMove(new Vector2(0f, -20f), 1f).SetEase(Ease.InOutQuad).SetRelative();
    }

    // Update is called once per frame
    void Update()
    {
        destroyCount += Time.deltaTime;
        if (destroyCount >= destroyTime)
        {
            Destroy(this.gameObject);
        }
    }
}
