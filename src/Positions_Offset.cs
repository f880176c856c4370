/*
 * Places this object at Pos plus Offset every time it is enabled.
 */
using UnityEngine;

public class Positions_Offset : MonoBehaviour
{
    public GameObject Pos;
    public Vector3 Offset;

    void OnEnable()
    {
        Player_Pos();
    }
    public void Player_Pos()
    {
        gameObject.transform.position = Pos.transform.position + Offset;
    }
}
