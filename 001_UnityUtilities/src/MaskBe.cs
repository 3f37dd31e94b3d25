using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// If no mask is assigned, the object's own RectTransform is used. RequireComponent guarantees it
/// exists.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class MaskBe : MonoBehaviour
{
    public RectTransform MaskRectTransform;

    void Awake()
    {
        if (MaskRectTransform == null)
        {
            MaskRectTransform = GetComponent<RectTransform>();
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
