/*
 * Holds four integer map edges, set in the inspector, that the asteroid spawner reads.
 */
using UnityEngine;

public class Borders : MonoBehaviour
{
    //Al inspector.
    public int northBorder;
    public int eastBorder;
    public int southBorder;
    public int westBorder;
}
