/*
 * Steps this object by moveLength in the direction of a held arrow key, at most once every
 * moveTime seconds, as a relative DOTween move lasting moveTime. houseMove zeroes or negates one
 * axis value for the chosen direction. humanDirection then tweens by both values and restores them
 * for the next step.
 */
using UnityEngine;
using DG.Tweening;

public class HumanBehaver : MonoBehaviour
{
    [SerializeField]
    private float moveTime;
    private float waitTime;
    public float moveLength;//1.07ジャスト時は1だよ
    private float moveLengthX;
    private float moveLengthY;

    // Start is called before the first frame update
    void Start()
    {
        moveLengthX = moveLengthY = moveLength;
    }

    // Update is called once per frame
    void Update()
    {
        waitTime += Time.deltaTime;
        if (waitTime > moveTime)
        {
            houseMove();
            // The timer resets even when no key is held, so keys are sampled only once per
            // interval, not the moment they are pressed.
            waitTime = 0;
        }
    }

    //図でいうと上から右回転
    private void houseMove()
    {
        // Keys are checked in the order Up, Down, Right, Left. For example, with moveLength 1 and
        // Down held, X becomes 0 and Y becomes -1, so the object moves by (0, -1).
        if (Input.GetKey(KeyCode.UpArrow))
        {
            moveLengthX = 0;
            humanDirection();
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            moveLengthX = 0;
            moveLengthY *= -1;
            humanDirection();
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            moveLengthY = 0;
            humanDirection();
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            moveLengthX *= -1;
            moveLengthY = 0;
            humanDirection();
        }
    }

    //houseの動き

    void humanDirection()
    {
        transform.DOLocalMove(new Vector2(moveLengthX, moveLengthY), moveTime).SetEase(Ease.InOutQuad).SetRelative();
        // This restore is needed because houseMove only writes the axis it changes.
        moveLengthX = moveLengthY = moveLength;

    }
}
