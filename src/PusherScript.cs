/*
 * Moves this object back and forth along one local axis at Speed units per second, between its
 * starting local position and EndingPos. Each frame it picks the sign of the step from which end
 * is the target and moves. Once the target is reached or passed, it swaps the two ends.
 */
using UnityEngine;

public class PusherScript : MonoBehaviour
{
    Vector3 StartingPos;
    [Header("Only the axis u are moving matters!")]
    public Vector3 EndingPos;
    [Header("Speed: its sign is ignored, EndingPos sets the direction")]
    public float Speed;
    
    [Header("MoveDirection - Select only ONE")]
    public bool MoveZAxis;
    public bool MoveXAxis;

    Vector3 ZIncrement;
    Vector3 ZIncrementOpposite;
    Vector3 XIncrement;
    Vector3 XIncrementOpposite;
    Vector3 VectorIncrement;
    bool BackToOriginalPos;
    // Start is called before the first frame update
    void Start()
    {
        StartingPos = transform.localPosition;
        Speed = Mathf.Abs(Speed);
        ZIncrement = new Vector3(0f, 0f, Speed);
        ZIncrementOpposite = new Vector3(0f, 0f, -Speed);
        XIncrement = new Vector3(Speed, 0f, 0f);
        XIncrementOpposite = new Vector3(-Speed, 0f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        // MoveXAxis wins if both flags are set, and the object moves on Z if neither is set.
        if (MoveXAxis)
        {
            if (EndingPos.x < StartingPos.x)
            {
                VectorIncrement = XIncrementOpposite;
            }
            else
            {
                VectorIncrement = XIncrement;
            }
        }
        else if(EndingPos.z < StartingPos.z)
        {
            VectorIncrement = ZIncrementOpposite;
        }
        else
        {
            VectorIncrement = ZIncrement;
        }
         // Position is not clamped, so the object can pass the target by up to Speed × deltaTime
         // before the swap.
         transform.localPosition = transform.localPosition + (VectorIncrement * Time.deltaTime);

        if (MoveXAxis)
        {
            if (EndingPos.x < StartingPos.x)
            {
                if (transform.localPosition.x <= EndingPos.x)
                {
                    SwitchPositions();
                }
            }
            else
            {
                if (transform.localPosition.x >= EndingPos.x)
                {
                    SwitchPositions();
                }
            }
        }
        else
        {
            if (EndingPos.z < StartingPos.z)
            {
                if (transform.localPosition.z <= EndingPos.z)
                {
                    SwitchPositions();
                }
            }
            else
            {
                if (transform.localPosition.z >= EndingPos.z)
                {
                    SwitchPositions();
                }

            }
        }
    }
    /// <summary>
    /// Example: start z 0, end z 4, Speed -2 (turned into 2 in Start). The object moves +2 per
    /// second and passes 4 after about 2 s. Then the start becomes 4, the end becomes 0, and it
    /// heads back.
    /// </summary>
    void SwitchPositions()
    {
        Vector3 OldStartingPos;
        OldStartingPos = StartingPos;
        StartingPos = EndingPos;
        EndingPos = OldStartingPos;
    }
}
