/* Stand-in for the lost native half of 019: the kernel history calls the body modification requests
   make. The modelling kernel (its B-rep and history) is an engine that is not here and makes no
   change, so a history stream stays in one state: each stream has one delta state record, which
   every GetHistoryDelta hands back, and the delta between the before and after states is empty. */
#include <stdlib.h>

typedef struct delta_state {
    const void *stream;
    struct delta_state *next;
} DELTA_STATE;

static DELTA_STATE *states;

DELTA_STATE *GetHistoryDelta(const void *historyStream)
{
    DELTA_STATE *state;

    for (state = states; state; state = state->next)
        if (state->stream == historyStream)
            return state;
    state = malloc(sizeof *state);
    state->stream = historyStream;
    state->next = states;
    states = state;
    return state;
}
