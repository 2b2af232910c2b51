using UnityEngine;

/// <summary>
/// Turns pages from 0 to maxPage - 1.
/// </summary>
public class PageSelect : MonoBehaviour
{
	public int maxPage = 1;
	public int nowPage;

	public void NextPage()
	{
		if (nowPage < maxPage - 1)
		{
			nowPage++;
		}
	}

	public void LastPage()
	{
		if (nowPage > 0)
		{
			nowPage--;
		}
	}
}
