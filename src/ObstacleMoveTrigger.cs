/*
 * Slides the parent object back and forth along local x, between its starting x and that x plus
 * the manager's moveXDistance, and can also ease y toward a random clamped height and back to
 * curYPos. Movement stays paused until countTime is set and Time.time reaches moveTimeStamp, which
 * then picks a random starting end and a y target. A Player entering pauses it again, while a
 * PipeDestroyer resets x and, on the last pipe, has ObstacleMoveManager destroy the obstacle.
 */
using UnityEngine;

public class ObstacleMoveTrigger : MonoBehaviour
{
    public bool isLastPipe;
    public bool pauseMove;
    public bool countTime;
    public float moveTimeStamp;
    public int objID;
    public float curYPos;

    private float maxYMove;
    private float minMoveDistance;
    private float maxMoveDistance;
    private bool flipDirection;
    private float xMove;
    private float yMove;
    GameObject parentObj;

    void Start()
    {
        pauseMove = true;
        flipDirection = false;

        // Both bounds come from the parent's local x at Start, so moving the parent before Start
        // shifts the whole range.
        minMoveDistance = transform.parent.gameObject.transform.localPosition.x;
        maxMoveDistance = transform.parent.gameObject.transform.localPosition.x + ObstacleMoveManager.instance.moveXDistance;

        parentObj = transform.parent.gameObject;
    }

    void FixedUpdate()
    {
        if (countTime)
        {
            if (moveTimeStamp <= Time.time)
            {
                RandomStartPosition();
                RandomYEndPos();
                countTime = false;
                pauseMove = false;
            }
        }

        if (!pauseMove)
        {
            if (!flipDirection)
            {
                // Lerp with t = moveSpeed * deltaTime covers a fixed fraction of the remaining gap
                // each step. For example, speed 5 and step 0.02 give t = 0.1, so going from 0
                // toward 2, x becomes 0.2, then 0.38, and so on, never exactly reaching the bound.
                xMove = Mathf.Lerp(parentObj.transform.localPosition.x, maxMoveDistance, ObstacleMoveManager.instance.moveSpeed * Time.deltaTime);

                if (ObstacleMoveManager.instance.isMoveY)
                {
                    yMove = Mathf.Lerp(parentObj.transform.localPosition.y, maxYMove, ObstacleMoveManager.instance.moveSpeed * Time.deltaTime);

                    parentObj.transform.localPosition = new Vector3(xMove, yMove, 0f);
                }
                else
                {
                    parentObj.transform.localPosition = new Vector3(xMove, 0f, 0f);
                }

                // Because the Lerp only approaches the bound, the 0.05 tolerance is what lets the
                // direction flip; without it the direction would never change.
                if (parentObj.transform.localPosition.x + 0.05f >= maxMoveDistance)
                {
                    flipDirection = true;
                }
            }
            else
            {
                xMove = Mathf.Lerp(parentObj.transform.localPosition.x, minMoveDistance, ObstacleMoveManager.instance.moveSpeed * Time.deltaTime);

                if (ObstacleMoveManager.instance.isMoveY)
                {
                    yMove = Mathf.Lerp(parentObj.transform.localPosition.y, curYPos, ObstacleMoveManager.instance.moveSpeed * Time.deltaTime);

                    parentObj.transform.localPosition = new Vector3(xMove, yMove, 0f);
                }
                else
                {
                    parentObj.transform.localPosition = new Vector3(xMove, 0f, 0f);
                }

                if (parentObj.transform.localPosition.x - 0.05f <= minMoveDistance)
                {
                    flipDirection = false;
                }
            }
        }
    }

    //Random start position
    void RandomStartPosition()
    {
        // Integer Random.Range excludes the upper value, so this yields 1 or 2 with even odds.
        int randomStartInt = Random.Range(1, 3);
        if (randomStartInt == 1)
        {
            parentObj.transform.localPosition = new Vector3(minMoveDistance, 0f, 0f);
            flipDirection = true;
        }
        else
        {
            parentObj.transform.localPosition = new Vector3(maxMoveDistance, 0f, 0f);
            flipDirection = false;
        }
    }

    void RandomYEndPos()
    {
        float randomY = Random.Range(ObstacleMoveManager.instance.minMoveYDistance, ObstacleMoveManager.instance.maxMoveYDistance);

        // The target height is relative to curYPos and is then clamped into pipeMin..pipeMax. For
        // example, curYPos 1 plus 0.5 gives 1.5, which is cut to 1.2 if pipeMax is 1.2.
        maxYMove = randomY + curYPos;

        //check upper border
        if (maxYMove > ObstacleMoveManager.instance.pipeMax)
        {
            maxYMove = ObstacleMoveManager.instance.pipeMax;
        }
        //check bottom border
        else if (maxYMove < ObstacleMoveManager.instance.pipeMin)
        {
            maxYMove = ObstacleMoveManager.instance.pipeMin;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //PauseMove after this player passed obstacle
        if (other.gameObject.tag.Equals("Player"))
        {
            pauseMove = true;
        }
        //Reset obstacle position to startPosition if its passed through pipeDestroyer
        else if (other.gameObject.tag.Equals("PipeDestroyer"))
        {
            // Only the position is reset here; pauseMove is left as it was.
            transform.parent.gameObject.transform.localPosition = new Vector3(minMoveDistance, 0f, 0f);

            //Workaround to kill pipe after last check
            if (isLastPipe)
            {
                ObstacleMoveManager.instance.DestroyObstacle();
            }
        }



    }
}
