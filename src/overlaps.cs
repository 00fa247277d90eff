/*
 * Applies a bomb blast: while Bombeffect is active, every frame finds colliders within radius and
 * messages those tagged Zombies. Each of them gets ZombieDied every frame, but gets
 * PointVariationByPowers only the first time its name is seen, tracked in Znames until
 * IncrementScore clears the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class overlaps : MonoBehaviour
{
    public GameObject Bombeffect;
    public GameObject ZombieCenter;
    public float radius = 0.2f;
    /// <summary>
    /// Names are compared rather than objects, so zombies sharing a name score only once between
    /// clears.
    /// </summary>
    public List<String> Znames = new List<String>();
    public bool AlreadyInList = false;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Bombeffect.activeSelf)
        {
            StartExplosion();
        }
    }

    /// <summary>
    /// Draws the blast radius in the Scene view while the object is selected.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(transform.position, radius);
    }

    void StartExplosion()
    {
        Collider[] cols = Physics.OverlapSphere(transform.position, radius);
        foreach (Collider col in cols)
        {
            if (col.tag == "Zombies")
            {
                col.SendMessage("ZombieDied");
                

                // The flag ends true only on a match. With an empty list the loop does not run,
                // and the flag keeps its value from the previous check.
                for (int i = 0; i < Znames.Count; i++)
                {
                    if (Znames[i] == col.name)
                    {
                        AlreadyInList = true;
                        break;
                    }
                    else
                    {
                        AlreadyInList = false;

                    }


                }
                if (!AlreadyInList)
                {
                    Znames.Add(col.name);
                    col.SendMessage("PointVariationByPowers");
                }


            }
        }


    }


    void IncrementScore()
    {
        for (int i = 0; i < Znames.Count; i++)
        {
        }
        Znames.Clear();
        AlreadyInList = false;
       
    }
}
