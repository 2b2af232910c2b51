using UnityEngine;
using DG.Tweening;

/// <summary>
/// Cycles the light red, green, blue and back, forever.
/// </summary>
public class LightChange : MonoBehaviour
{
	Light slight;
	// Use this for initialization
	void Start ()
	{
		slight=GetComponent<Light>();
		Sequence nseq=DOTween.Sequence();
		nseq.Append(slight.DOColor(Color.red,0.5f));
		nseq.Append(slight.DOColor(Color.green,0.5f));
		nseq.Append(slight.DOColor(Color.blue,0.5f));
		// -1 loops forever; Yoyo plays back through green to red.
		nseq.SetLoops(-1,LoopType.Yoyo);
	}
	
	// Update is called once per frame
	void Update ()
	{}
}
