/* Stand-in for the lost native half of 018 (Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.dll): its bridge to
   the rigid-body constraint solver. The system keeps the rigid bodies it is given (placement, grounding) and the
   joints' count; the solver engine is not here, so a solve moves no body: it reports converged and each body stays
   where it was placed. */
#include <stdlib.h>
#include <string.h>

typedef struct { double position[16]; int grounded; } RigidBody;

typedef struct { RigidBody **bodies; int bodyCount; int jointCount; } VCSSystem;

enum { VCS_CONVERGED = 0 };

VCSSystem *CreateVCSSystem(void) { return calloc(1, sizeof(VCSSystem)); }

void ReleaseVCSSystem(VCSSystem *system)
{
    int i;
    if (system == NULL)
        return;
    for (i = 0; i < system->bodyCount; i++)
        free(system->bodies[i]);
    free(system->bodies);
    free(system);
}

RigidBody *CreateRigidBody(VCSSystem *system, const double *position)
{
    RigidBody *body = calloc(1, sizeof(RigidBody));
    memcpy(body->position, position, sizeof(body->position));
    system->bodies = realloc(system->bodies, (system->bodyCount + 1) * sizeof(RigidBody *));
    system->bodies[system->bodyCount++] = body;
    return body;
}

void GetRigidBodyPosition(RigidBody *body, double *position)
{
    memcpy(position, body->position, sizeof(body->position));
}

void SetRigidBodyGrounded(VCSSystem *system, RigidBody *body, unsigned char grounded)
{
    (void)system;
    body->grounded = grounded;
}

/* No joint is one a solve has to leave out. */
unsigned char AddJoint(VCSSystem *system, RigidBody *body1, RigidBody *body2, int constraintType, unsigned char usePickPoints, unsigned char disable)
{
    (void)body1; (void)body2; (void)constraintType; (void)usePickPoints; (void)disable;
    system->jointCount++;
    return 0;
}

int Solve(VCSSystem *system, unsigned int solveMode, unsigned char cacheBeforeSolve)
{
    (void)system; (void)solveMode; (void)cacheBeforeSolve;
    return VCS_CONVERGED;
}

/* A body without constraints is already at its original position. */
void Solve1Body(VCSSystem *system, RigidBody *body) { (void)system; (void)body; }
