/* Stand-in for the lost native half of 064 (Ui.dll): the toolkit behind the colour wheel. The toolkit is a whole
   widget engine and is not here: its application object, factory and panes are plain records, a pane keeps the
   colour it is given and hands it back. */
#include <stdint.h>
#include <stdlib.h>

typedef struct { int red, green, blue; } Color;

typedef struct { void *pane; Color color; } WheelColor;

static WheelColor *wheels;
static int wheelCount;

void *new(uint64_t size) { return calloc(1, size ? size : 1); }

/* The application object and the control factory are made in the block handed over. */
void *CloneAppObject(void *appObject) { return appObject; }
void *CloneFactory(void *factory) { return factory; }

void ReleaseHostPane(void *hostPane) { (void)hostPane; }

static WheelColor *Wheel(void *pane)
{
    int i;
    for (i = 0; i < wheelCount; i++)
    {
        if (wheels[i].pane == pane)
            return &wheels[i];
    }
    wheels = realloc(wheels, (wheelCount + 1) * sizeof(WheelColor));
    wheels[wheelCount].pane = pane;
    wheels[wheelCount].color.red = wheels[wheelCount].color.green = wheels[wheelCount].color.blue = 0;
    return &wheels[wheelCount++];
}

void SetWheelColor(void *pane, int red, int green, int blue)
{
    Color *color = &Wheel(pane)->color;
    color->red = red;
    color->green = green;
    color->blue = blue;
}

Color *GetWheelColor(void *pane) { return &Wheel(pane)->color; }
int ColorRed(Color *color) { return color->red; }
int ColorGreen(Color *color) { return color->green; }
int ColorBlue(Color *color) { return color->blue; }
