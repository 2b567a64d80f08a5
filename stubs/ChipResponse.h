/* The frequency response the chip stand-ins answer (Get_FR_array and its like), shared by
 * stubs/Audion4.c, Audion6.c, Audion8.c, ClariDNZ3.c, Ethos.c, Intune.c, NZDriver.c and
 * SpinChip.h. Not a chip's response but a plain model of the memory parameters written to the
 * chip: the gain in dB at the 65 points 0..8 kHz (125 Hz apart) for input_level dB SPL, in the
 * program played, is the matrix gain (1 dB a step), plus the equalizer band nearest the point,
 * less what the point's compression channel (the channels share 0..8 kHz evenly) compresses
 * above its kneepoint. A stand-in gives where its memory block (rows of one value a memory)
 * holds these, and the steps its driver shows for them. Not the vendors' code. */
#include <math.h>

typedef struct {
    int memories;               /* values a row */
    int matrix, eq, bands;      /* rows: the matrix gain, the first band */
    const float *centre;        /* the bands' centres, Hz */
    float eq_min, eq_step;      /* a band's dB at value 0, and a step */
    const float *eq_db;         /* else the dB of each value (eq_values of them) */
    int eq_values;
    int channels, ratio, tk;    /* rows of the first channel's ratio and kneepoint, */
    int ratio_next, tk_next;    /* and how many rows on the next channel's are (0: one for all) */
    const float *ratios;        /* the ratio of each value (ratio_values of them) */
    int ratio_values;
    float tk_min, tk_step;      /* a kneepoint's dB SPL at value 0, and a step */
} TResponseModel;

static const float centre12[12] = { 200, 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 5100, 6100, 7250 };
static const float ratio16[16] = { 1, 1.05f, 1.11f, 1.18f, 1.25f, 1.33f, 1.43f, 1.54f, 1.67f, 1.82f, 2, 2.22f, 2.5f, 2.86f, 3.33f, 4 };
static const float ratio7[7] = { 1, 1.14f, 1.33f, 1.6f, 2, 2.65f, 4 };

static int within(int value, int count) { return value < 0 ? 0 : value < count ? value : count - 1; }

static void model_response(const TResponseModel *m, const short *block, short program, short input_level, float *response)
{
    int p = program >= 0 && program < m->memories ? program : 0, i, b, band, ch;
#define AT(row) block[(row) * m->memories + p]
    for (i = 0; i < 65; i++) {
        float f = i * 125.0f, over;
        for (band = 0, b = 1; b < m->bands; b++)
            if (fabsf(f - m->centre[b]) < fabsf(f - m->centre[band])) band = b;
        ch = within(i * m->channels / 64, m->channels);
        over = input_level - (m->tk_min + m->tk_step * AT(m->tk + ch * m->tk_next));
        response[i] = AT(m->matrix)
            + (m->eq_db ? m->eq_db[within(AT(m->eq + band), m->eq_values)] : m->eq_min + m->eq_step * AT(m->eq + band))
            - (over > 0 ? over * (1 - 1 / m->ratios[within(AT(m->ratio + ch * m->ratio_next), m->ratio_values)]) : 0);
    }
#undef AT
}
