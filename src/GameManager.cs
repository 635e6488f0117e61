/*
 * Counts pipes reported through PipeFirstInWater; each call adds one, with no cap.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public int pipesInWater;

    public void PipeFirstInWater()
    {
        pipesInWater++;
    }
}
