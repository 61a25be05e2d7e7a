/*
 * Shows a damage sign. mostrar picks one of five slots at random, fires that slot's animator
 * trigger and gives its sprite renderer the sprite passed in.
 */
using UnityEngine;

public class letrerosvida : MonoBehaviour {

    public Animator anim;
    public GameObject damage1;
    public GameObject damage2;
    public GameObject damage3;
    public GameObject damage4;
    public GameObject damage5;
    public static letrerosvida objeto;

    void Awake()
    {
        objeto = this;
    }
    public void mostrar (Sprite sprite)
    {
        // The int overload excludes the upper bound, so this yields 1 to 5 with equal chance and
        // every case can occur.
        switch (Random.Range(1, 6))
        {
            case 1:
                anim.SetTrigger("damage1");
                damage1.GetComponent<SpriteRenderer>().sprite = sprite;
                break;
            case 2:
                anim.SetTrigger("damage2");
                damage2.GetComponent<SpriteRenderer>().sprite = sprite;
                break;
            case 3:
                anim.SetTrigger("damage3");
                damage3.GetComponent<SpriteRenderer>().sprite = sprite;
                break;
            case 4:
                anim.SetTrigger("damage4");
                damage4.GetComponent<SpriteRenderer>().sprite = sprite;
                break;
            case 5:
                anim.SetTrigger("damage5");
                damage5.GetComponent<SpriteRenderer>().sprite = sprite;
                break;
        }
    }

}
