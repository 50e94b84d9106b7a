using UnityEngine;

public class cQuestIsland : MonoBehaviour
{
	// the last island pulses while its quests are left
	public void destroyLastQuestScale()
	{
		Destroy(GetComponent<TweenScale>());
		transform.localScale = Vector3.one;
	}
}
