/* The body shared by the stand-ins of Spin.dll, SpinNR.dll and Essential.dll (stubs/Spin.c,
 * SpinNR.c, Essential.c), which export the same entry points over blocks of different sizes:
 * each defines PLATFORM, CONFIG_BEFORE_MANF_ID, CONFIG_AFTER_MANF_ID, MEMORY_ARRAYS and
 * BEQ1_ARRAY (the first equalizer band's; the matrix gain follows the twelve bands), then includes
 * this file. See those files for what the stand-in does. Not the vendors' code. */
#include <string.h>
#include "ChipResponse.h"

#define NO_PROGRAMMER 1    /* TErrorCode.errNoProgrammer */
#define NOT_SUPPORTED 1001 /* TErrorCode.errMethodNotSupported */

typedef struct {           /* TDetect_Data: 8 shorts, 10 ints: 56 bytes */
    short Platform_ID, AlgVer_Major, AlgVer_Minor, MANF_ID, reserved[4];
    int MANF_reserve[10];
} TDetect_Data;
typedef struct {           /* TParameters_Config: 29 or 30 shorts, 10 uints: 100 bytes */
    short other1[CONFIG_BEFORE_MANF_ID], MANF_ID, other2[CONFIG_AFTER_MANF_ID];
    unsigned MANF_reserve[10];
} TParameters_Config;
typedef struct { short v[MEMORY_ARRAYS][5]; } TParameters_Memory; /* Pack=1, arrays of 5 shorts */
typedef struct { float element[65]; } TResponse;
typedef struct { short element[65]; } TResponse_Int;
typedef struct { float sng50[11], sng80[11]; short MPO, ResGain; } TTarget; /* 92 bytes */

typedef struct { TParameters_Config config; TParameters_Memory params; short platform, program; } Chip;

static Chip chips[2];
static int open_, blank_done;
static short side, iface, last_error;

static void blank(void)
{
    memset(chips, 0, sizeof chips);
    chips[0].platform = chips[1].platform = PLATFORM;
    blank_done = 1;
}

static Chip *cur(void) { if (!blank_done) blank(); return &chips[side == 1]; }
static short box(void) { return last_error = open_ ? 0 : NO_PROGRAMMER; }

short Initialize(void) { open_ = 1; return last_error = 0; }
short Close(void) { open_ = 0; return last_error = 0; }
short Connected(void) { return box(); }
short Get_last_interface_error(void) { return last_error; }

short Detect(TDetect_Data *d)
{
    Chip *c = cur();
    int i;
    if (box()) return last_error;
    memset(d, 0, sizeof *d);
    d->Platform_ID = c->platform;
    d->MANF_ID = c->config.MANF_ID;
    for (i = 0; i < 10; i++) d->MANF_reserve[i] = (int)c->config.MANF_reserve[i];
    return 0;
}

short Get_params(short version, TParameters_Memory *p) { *p = cur()->params; return 0; }
short Set_params(short version, TParameters_Memory *p) { cur()->params = *p; return 0; }
short Get_config(short version, TParameters_Config *c) { *c = cur()->config; return 0; }
short Set_config(short version, TParameters_Config *c) { cur()->config = *c; return 0; }
short Set_platform_id(short id) { cur()->platform = id; return 0; }
void fill_platform_data(short id) { Set_platform_id(id); }
void init_variables(void) { blank(); }

short Set_RL_channel(short channel) { side = channel; return 0; }
short Get_RL_channel(short *channel) { *channel = side; return 0; }
short Set_interface_type(short type) { iface = type; return 0; }
short Get_interface_type(short *type) { *type = iface; return 0; }
short Set_active_program(short p) { cur()->program = p; return box(); }
short Get_active_program(short *p) { *p = cur()->program; return box(); }
short SetProgram(short p) { cur()->program = p; return 0; }

/* The response: ChipResponse.h's model of the memory parameters, with the matrix gain, the
 * equalizer (-30..0 dB in 2 dB steps) and two channels (ratios CRL and CRH) sharing one kneepoint
 * (threshold, 45..75 dB SPL in 5 dB steps), as SpinNR's driver shows them. The _Int form fills
 * nothing. */
static const TResponseModel model = { .memories = 5, .matrix = BEQ1_ARRAY + 12, .eq = BEQ1_ARRAY, .bands = 12, .centre = centre12,
    .eq_min = -30, .eq_step = 2, .channels = 2, .ratio = 3, .tk = 5, .ratio_next = 1, .tk_next = 0,
    .ratios = ratio7, .ratio_values = 7, .tk_min = 45, .tk_step = 5 };

short Get_FR_array(short input_level, TResponse *r)
{
    model_response(&model, cur()->params.v[0], cur()->program, input_level, r->element);
    return 0;
}
short Get_IntFR_array(short input_level, TResponse_Int *r) { return 0; }
short Set_mic_response(TResponse *r) { return 0; }
short Set_mic_response_Int(TResponse_Int *r) { return 0; }
short Set_rec_response(TResponse *r) { return 0; }
short Set_rec_response_Int(TResponse_Int *r) { return 0; }

/* Box commands: nothing to send, so they only report whether the box is open. */
short Read(short page) { return box(); }
short Load(short page) { return box(); }
short Lock(void) { return box(); }
short Audio_on(short active_program) { return box(); }
short Mute(void) { return box(); }
short GetEEPROMData(void) { return box(); }
short ResetBootStatus(void) { return box(); }
short SetToTest(short datversion, short manid) { return box(); }
short TestTone(short beeps) { return box(); }

/* The vendor's fitting rule is not here: the parameters are left as they are. */
short AutoFit(short datversion, short manid, TTarget t) { return NOT_SUPPORTED; }
