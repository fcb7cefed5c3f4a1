using UnityEngine;
using System.Collections;

/// <summary>
/// A reward effect: sends Count copies of Item, Delay apart, flying to EndPoint; removes itself
/// when they all arrived if DeleteAfterEnd.
/// </summary>
public class UIRespawn : MonoBehaviour
{
    public GameObject Item;
    public int Count;
    public RectTransform EndPoint;
    public bool DeleteAfterEnd;
    public float Delay = 0.1f;
    public float FlyTime = 0.5f;

    private int flying;

    void Start()
    {
        StartCoroutine(Send());
    }

    private IEnumerator Send()
    {
        for (int i = 0; i < Count; i++)
        {
            StartCoroutine(Fly(Instantiate(Item, transform.position, transform.rotation) as GameObject));
            yield return new WaitForUnscaledSeconds(Delay);
        }
        while (flying > 0)
            yield return null;
        if (DeleteAfterEnd)
            Destroy(gameObject);
    }

    private IEnumerator Fly(GameObject go)
    {
        flying++;
        Vector3 from = go.transform.position;
        float t = 0;
        while (t < FlyTime)
        {
            t += Time.unscaledDeltaTime;
            go.transform.position = Vector3.Lerp(from, EndPoint.position, t / FlyTime);
            yield return null;
        }
        Destroy(go);
        flying--;
    }
}
