/*
 * Configures a sound-component prop when it starts. Unless the object is named "SEMSOM", it fires
 * the "tocar" trigger on its Animator. If `setParentBonePortaMala` is set, it reparents itself
 * under `bonePortaMala`, presumably to move with the trunk lid. `Instance` returns only the first
 * active one found.
 */
using UnityEngine;

public class ComponenteSom : MonoBehaviour
{
    //Instancear esta classe
    private static ComponenteSom instance;

    public bool semSom;
    public bool corCaixa;
    public bool corCorneta;
    public bool corTwister;
    private Animator anin;

    public GameObject bonePortaMala;
    public bool setParentBonePortaMala;

    //Instanceando
    public static ComponenteSom Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<ComponenteSom>();
            }
            return instance;
        }
    }
    void Start()
    {
        if (gameObject.name != "SEMSOM")
        {
            // The Animator is fetched only here, so a non-"SEMSOM" object without one throws on
            // the next line.
            anin = GetComponent<Animator>();
            anin.SetTrigger("tocar");
        }
        if(setParentBonePortaMala)
        {
            transform.parent = bonePortaMala.transform;
        }
    }
}
