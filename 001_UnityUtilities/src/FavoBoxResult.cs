/*
 * Shows one box's revealed reward: either a collectible's icon, or the chip sprite with its
 * amount. SetFavo and SetChip activate the view, enlarge the light to 1.2 and size the icon to its
 * sprite. Intial hides the view again.
 */
using UnityEngine;
using UnityEngine.UI;

public class FavoBoxResult : MonoBehaviour
{
    public RectTransform CurRectTransform;
    public Image LightIma;
    public Image IconIma;
    public Text AmountTex;

    public Vector3 IntialPosition;

    public Favo CurFavo;
    public int Amount;

    public Sprite ChipSprite;

    void Awake()
    {
       
    }
    // Use this for initialization
    void Start()
    {

    }

    public void Intial()
    {
        CurRectTransform.gameObject.SetActive(false);
        // Restores the stored anchored position and unit scale, undoing the fly-and-shrink tweens
        // of a previous opening.
        CurRectTransform.anchoredPosition = IntialPosition;
        CurRectTransform.localScale = Vector3.one;
    }

    public void SetFavo(Favo inFavo)
    {
        CurFavo = inFavo;
        // Amount is zeroed for collectibles, but SetChip leaves CurFavo as it was.
        Amount = 0;

        CurRectTransform.gameObject.SetActive(true);

        LightIma.gameObject.SetActive(true);
        LightIma.transform.localScale = Vector3.one*1.2f;
        IconIma.sprite = Resources.Load<Sprite>(string.Format("Textures/FavoIcon/Group{0}/{1}", CurFavo.Group, CurFavo.Name));
        IconIma.SetNativeSize();
        AmountTex.gameObject.SetActive(false);
    }

    public void SetChip(int inAmount)
    {
        Amount = inAmount;

        CurRectTransform.gameObject.SetActive(true);

        LightIma.gameObject.SetActive(true);
        LightIma.transform.localScale = Vector3.one*1.2f;
        IconIma.sprite = ChipSprite;
        IconIma.SetNativeSize();
        AmountTex.gameObject.SetActive(true);
        AmountTex.text = Amount.ToString();
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
