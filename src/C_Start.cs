/*
 * Initializes DOTween and loads build scene 1 two seconds later.
 */
using UnityEngine;
using DG.Tweening;

public class C_Start : MonoBehaviour
{
	void Start ()
	{
		Invoke("f_LoadGame", 2f);
        DOTween.Init();
    }

    void f_InitGame()
    {
    }

	void f_LoadGame()
	{
		Application.LoadLevel(1);
	}
}
