/* Stand-in for the lost native half of 034 (Autodesk.Catalyst.Freeway.Components.FISketchUtil.dll): the profile
   builder over the modelling kernel. The builder keeps the sketch plane it is made for; the kernel that would close
   the sketch's curves into profile bodies is a whole engine and is not here, so a rebuild makes no profile body. */
#include <stdlib.h>

typedef struct { double point[3]; double normal[3]; int built; } ProfileBuilder;

ProfileBuilder *ConstructProfileBuilder(double px, double py, double pz, double nx, double ny, double nz)
{
    ProfileBuilder *builder = calloc(1, sizeof(ProfileBuilder));
    builder->point[0] = px; builder->point[1] = py; builder->point[2] = pz;
    builder->normal[0] = nx; builder->normal[1] = ny; builder->normal[2] = nz;
    return builder;
}

void UpdateProfileBodies(ProfileBuilder *builder) { builder->built++; }

void DestructProfileBuilder(ProfileBuilder *builder) { (void)builder; }
void Delete(void *p) { free(p); }

/* Bodies are the kernel's; it holds none here. */
void DeleteEntity(void *body) { (void)body; }
