using UnityEngine;
using UnityEngine.AI;

public class Man1 : MonoBehaviour
{
    NavMeshAgent Agent;

    public Transform Destinaation;

    private Animator animate;
    // Start is called before the first frame update
    void Start()
    {
        Agent = GetComponent<NavMeshAgent>();

        animate = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// When the Player touches this trigger, the NavMeshAgent heads to Destinaation. Destinaation
    /// must be assigned, or reading its position throws.
    /// </summary>
    private void OnTriggerEnter(Collider Col)
    {

        if (Col.gameObject.tag == "Player")
        {

         

            Agent.SetDestination(Destinaation.position);
            animate.GetComponent<Animator>();
        }
    }

}
