/*
 * A brick that switches material on its first collision and, on its second, reports its id to
 * GameManager.BrickExplode and destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
[RequireComponent(typeof(Collider))]
public class ReboundBrick : MonoBehaviour
{
    private Score score;
    public int id;
    private int NbRebound;
    public Material ReboundMat;

    private void Start()
    {
        // id 1 looks up the object named Score 2, and id 2 looks up Score 1; any other id leaves
        // score null.
        if (id == 1)
            score = GameObject.Find("Score 2").GetComponent<Score>();
        else if (id == 2) score = GameObject.Find("Score 1").GetComponent<Score>();
    }

    private void Update()
    {
    }

    private void OnCollisionEnter(Collision collision)
    {
        NbRebound++;
        GetComponent<Renderer>().material = ReboundMat;
        // Every collision counts with no filtering, so any two hits remove the brick.
        if (NbRebound >= 2)
        {
            GameManager.BrickExplode(id);
            Destroy(gameObject);
        }
    }
}
