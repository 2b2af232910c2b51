/*
 * Cycles the renderer's material through half-bright red, green and yellow, 0.3 seconds each,
 * restarting forever; Renderer.material gives this object its own copy.
 */
using UnityEngine;

using DG.Tweening;








using UnityEngine.Events;



public class ColorDoor :  MonoBehaviour  


{

     Material mat;



	// Use this for initialization

	void Start () {

	   

        mat = GetComponent<Renderer>().material;



        Sequence seq = DOTween.Sequence();

        seq.Append(mat.DOColor(Color.red * 0.5f, 0.3f));

        seq.Append(mat.DOColor(Color.green * 0.5f, 0.3f));

        seq.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));



        seq.SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
    }

	

}
