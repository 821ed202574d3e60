/*
 * Moves the actor with a NavMeshAgent, which is fetched or added on first use and configured once
 * with a tiny radius and fixed speeds. Stopping sets the destination to the current position.
 */
using UnityEngine;

public abstract class NaveMeshActor<INFO> : Actor<INFO>
{

    protected NaveMeshActor() : base()
     {
 
     }

    NavMeshAgent agent;
    NavMeshAgent getNMA()
    {
        if (agent == null)
        {
			agent = this.GetOrAddComponent<NavMeshAgent>();
            agent.radius = 0.01f;
            agent.speed = 5F;
            agent.angularSpeed = 360f;
            agent.acceleration = 45f;
            // A zero stopping distance lets the agent reach the 0.01 tolerance that Actor uses to
            // detect arrival.
            agent.stoppingDistance = 0f;
        }
        return agent;
    }

    protected override void MC_Init()
    {
        getNMA();
    }

    protected override void MC_MoveTo(Vector3 pos)
    {
        getNMA().SetDestination(pos);
    }

    protected override void MC_StopMove()
    {
        getNMA().SetDestination(position);
    }
}
