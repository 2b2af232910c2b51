/*
 * Draws one page dot per selector page and highlights the current one. Start delays Creat by 0.1
 * seconds, and Creat rebuilds the dots as Image objects under this transform and lays them out.
 * Update then re-sprites every dot each frame, lit only at selector.nowPage.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PagePoint1 : MonoBehaviour
{
    public Sprite choosePoint;
    public Sprite noChoosePoint;
    public float xDistance = 10f;
    public float yDistance;
    public Vector2 positionOffset;
    public PageSelect selector;
    public bool freashPositionInRuntime=false;

    public List<Image> points = new List<Image>();

    // Use this for initialization
    void Start()
    {
        points.Clear();
        Invoke("Creat",0.1f);
    }

    public void   Creat()
    {
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] != null)
            {
                Destroy(points[i].gameObject);
            }
        }
        points.Clear();

        for (int i = 0; i < selector.maxPage; i++)
        {
            GameObject nowobj = new GameObject();
            // Size starts at zero; SetNativeSize in FreashPoint later sizes each dot to its
            // sprite.
            nowobj.AddComponent<Image>().rectTransform.sizeDelta = Vector2.zero;
            nowobj.name = "point" + i;
            nowobj.transform.SetParent(this.transform);
            nowobj.transform.localScale = Vector3.one;
            points.Add(nowobj.GetComponent<Image>());
        }

        FreashPosition();
    }

    void FreashPosition()
    {
        for (int i = 0; i < points.Count; i++)
        {
            // Dot i sits at i times the spacing plus positionOffset, so xDistance 10 with offset
            // (-15, 0) puts dot 3 at (15, 0).
            points[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i * xDistance, i * yDistance) + positionOffset;
        }
    }

    void FreashPoint()
    {
        // Skipped until Creat has run, since points is empty before then.
        if (points.Count != 0)
        {
            for (int i = 0; i < points.Count; i++)
            {
                points[i].sprite = noChoosePoint;
                points[i].SetNativeSize();
            }
            points[selector.nowPage].sprite = choosePoint;
            points[selector.nowPage].SetNativeSize();
        }
    }

    // Update is called once per frame
    void Update()
    {
		// Positions are recomputed each frame only when freashPositionInRuntime is set.
		if(freashPositionInRuntime)
		{
        FreashPosition();
		}
        
        FreashPoint();
    }
}
