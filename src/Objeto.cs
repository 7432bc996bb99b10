/*
 * Holds the id that ObjectScript compares with a delivery spot's id.
 */
using UnityEngine;

public class Objeto : MonoBehaviour
{
    public int id;
}
