using UnityEngine;

public class pShopTabRef : MonoBehaviour
{
}
