/*
 * Fills five pay-table columns from the static PayTableControllers.CurMode1 through CurMode5. Each
 * column n reads the bonus amounts of its mode, divides them by n, and writes them into child Text
 * objects named Value{n}/Amount{k}, with k starting at 1. All five modes must be set before Intial
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;

public class ModePayTableBe : MonoBehaviour
{
    public int Id;
    public string Name;

    void Start()
    {
    }

    public void Intial()
    {
        // One loop per column; the loops differ only in the source mode, the divisor and the child
        // path.
        for (int j = 0; j < PayTableControllers.CurMode1.ModeBonuItem.Count; j++)
        {
            float inAmount = PayTableControllers.CurMode1.ModeBonuItem[j].Amount;
            // Column n divides by n, for example an amount of 250 in CurMode2 is shown as 125.
            inAmount = inAmount / (1 * 1);

            Text amountTex = null;
            // Row j maps to child Amount{j+1}, so Value1/Amount1 holds the first bonus item.
            amountTex = transform.FindChild(string.Format(@"Value1/Amount{0}", j + 1)).GetComponent<Text>();
            if (amountTex != null)
            {
                // The "#.##" format shows at most two decimals and drops trailing zeros; a zero
                // amount renders as an empty string.
                amountTex.text = inAmount.ToString("#.##");
            }
        }

        for (int j = 0; j < PayTableControllers.CurMode2.ModeBonuItem.Count; j++)
        {
            float inAmount = PayTableControllers.CurMode2.ModeBonuItem[j].Amount;
            inAmount = inAmount / (2 * 1);

            Text amountTex = null;
            amountTex = transform.FindChild(string.Format(@"Value2/Amount{0}", j + 1)).GetComponent<Text>();
            if (amountTex != null)
            {
                amountTex.text = inAmount.ToString("#.##");
            }
        }

        for (int j = 0; j < PayTableControllers.CurMode3.ModeBonuItem.Count; j++)
        {
            float inAmount = PayTableControllers.CurMode3.ModeBonuItem[j].Amount;
            inAmount = inAmount / (3 * 1);

            Text amountTex = null;
            amountTex = transform.FindChild(string.Format(@"Value3/Amount{0}", j + 1)).GetComponent<Text>();
            if (amountTex != null)
            {
                amountTex.text = inAmount.ToString("#.##");
            }
        }

        for (int j = 0; j < PayTableControllers.CurMode4.ModeBonuItem.Count; j++)
        {
            float inAmount = PayTableControllers.CurMode4.ModeBonuItem[j].Amount;
            inAmount = inAmount / (4 * 1);

            Text amountTex = null;
            amountTex = transform.FindChild(string.Format(@"Value4/Amount{0}", j + 1)).GetComponent<Text>();
            if (amountTex != null)
            {
                amountTex.text = inAmount.ToString("#.##");
            }
        }

        for (int j = 0; j < PayTableControllers.CurMode5.ModeBonuItem.Count; j++)
        {
            float inAmount = PayTableControllers.CurMode5.ModeBonuItem[j].Amount;
            inAmount = inAmount / (5 * 1);

            Text amountTex = null;
            amountTex = transform.FindChild(string.Format(@"Value5/Amount{0}", j + 1)).GetComponent<Text>();
            if (amountTex != null)
            {
                amountTex.text = inAmount.ToString("#.##");
            }
        }
    }

    void Update()
    {
    }
}
