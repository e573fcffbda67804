/* Stand-in for the lost native half of 023: the DWF export's exporter and package file. The scene
   graph exporter and the DWF publisher are engines that are not here: an exporter is a record made
   for the export's context and freed after it, the package file a record of its name, and publishing
   fails (nothing is written). */
#include <stdlib.h>
#include <string.h>

typedef struct {
    void *context;
} CHoopsExporter;

typedef struct {
    unsigned short *fileName;
} DWFFile;

CHoopsExporter *CreateHoopsExporter(void *context)
{
    CHoopsExporter *exporter = malloc(sizeof *exporter);
    exporter->context = context;
    return exporter;
}

void DeleteHoopsExporter(CHoopsExporter *exporter)
{
    free(exporter);
}

/* the name comes as UTF-16 (LPWStr) */
DWFFile *CreateDWFFile(const unsigned short *fileName)
{
    size_t n = 0;
    DWFFile *file = malloc(sizeof *file);

    while (fileName[n])
        n++;
    file->fileName = malloc((n + 1) * sizeof *fileName);
    memcpy(file->fileName, fileName, (n + 1) * sizeof *fileName);
    return file;
}

int PublishDWF(CHoopsExporter *exporter, void *context, DWFFile *file, int permission)
{
    return 0;
}

/* the component's scene graph goes to the exporter's engine, which is not here: nothing is exported */
void ExportComponentDefinition(CHoopsExporter *exporter, void *context, void *componentDefinition, int topLevel)
{
}
