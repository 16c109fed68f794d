using System.Collections;
using UnityEngine;

/// <summary>
/// The coast's slot machine. A roll spends one coin of GameManager.stockcount and dims its lamp,
/// spins for a while, then stops on three random symbols; three alike drop the matching pickup.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SlotMachine : MonoBehaviour
{
    public static SlotMachine Instance;

    // The pickup each symbol pays, as named under Prefabs/Item.
    static readonly string[] symbols = { "Items01", "Items02", "Items03", "Items04", "Item_Power2" };
    const float spinTime = 2.0f;
    bool rolling;

    void Awake()
    {
        Instance = this;
    }

    public bool canRoll()
    {
        return !rolling && GameManager.Instance.stockcount > 0;
    }

    public void Roll()
    {
        rolling = true;
        GameManager.Instance.stockcount--;
        // Coins light the lamps in order, so the last lit one goes dark.
        transform.Find("Stock").GetChild(GameManager.Instance.stockcount).GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
        GetComponent<AudioSource>().Play();
        StartCoroutine(Spin());
    }

    IEnumerator Spin()
    {
        yield return new WaitForSeconds(spinTime);
        GetComponent<AudioSource>().Stop();
        int[] stop = new int[3];
        for (int i = 0; i < 3; i++)
        {
            stop[i] = Random.Range(0, symbols.Length);
            transform.Find("Reel" + (i + 1)).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Textures/Slot/" + symbols[stop[i]]);
        }
        rolling = false;
        if (stop[0] == stop[1] && stop[1] == stop[2])
        {
            Instantiate(Resources.Load("Prefabs/Item/" + symbols[stop[0]]), transform.position + new Vector3(0f, 1.5f, -6f), Quaternion.identity);
            SoundManager.Instance.PlaySlot(0);
        }
    }
}
