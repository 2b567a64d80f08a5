/* Stand-in for Audion6.dll, the chip vendor's library through which
 * JALTENIX.Instrument.Circuit.Ellevel.Audion6 (013, TCircuit_DLL_Wrapper) programs an Audion6
 * hearing-aid chip over a programming box. This is NOT the vendor's library: it drives no box
 * and no chip. It keeps an Audion6 chip in memory per side (Set_RL_channel 0 left, 1 right),
 * blank but for its product style, so that what Set_params/Set_config/Set_MDA write,
 * Get_params/Get_config/Get_MDA read back;
 * Detect reports the chip's platform (20), versions, IDs and first ten MANF_reserve words from
 * its MDA (custom) block. It fits nothing and keeps no passcode; its frequency response is a
 * plain model of the memory parameters (Get_FR_array, stubs/ChipResponse.h).
 * Get_/Set_ work on these blocks at any time; the calls that would talk to the box (including
 * SetValidationMode, the driver's audio on/mute) need InitializeDriver first and fail with
 * 1 (errNoProgrammer) after Close.
 * Returns 0 for success (TErrorCode.Success, TReturn_codes.NO_ERROR). */
#include <string.h>
#include "ChipResponse.h"

#define NO_PROGRAMMER 1     /* TErrorCode.errNoProgrammer */
#define PLATFORM_AUDION6 20 /* TCircuitID.Audion6: the Platform_ID the driver accepts */
/* The product style its maker programs into MANF_reserve word 1 (bits 0-9): style 1 of the
 * driver's product list, an AUDION_R ITCPolaris. */
#define PRODUCT_STYLE 1

typedef struct {           /* TDetect_Data, 60 bytes */
    short Platform_ID, AlgVer_Major, AlgVer_Minor, LayoutVersion, MANF_ID, ModelID, reserved[4];
    unsigned MANF_reserve[10];
} TDetect_Data;
typedef struct { short v[20]; } TParameters_Config; /* 20 shorts, 40 bytes */
typedef struct {           /* TParameters_Custom, 202 bytes */
    short AlgVer_Major, AlgVer_Minor, LayoutVersion, ManufacturerID, ModelID, PassCode, Platform_ID;
    unsigned short MANF_reserve[94];
} TParameters_Custom;
typedef struct { short VcPosition, v[53][5]; } TParameters_Memory; /* Pack=1, 532 bytes */
typedef struct { float element[65]; } TResponse;

typedef struct { TParameters_Config config; TParameters_Custom custom; TParameters_Memory params; short program; } Chip;

static Chip chips[2];
static int open_, blank_done;
static short side, iface;

static void blank(void)
{
    memset(chips, 0, sizeof chips);
    chips[0].custom.MANF_reserve[1] = chips[1].custom.MANF_reserve[1] = PRODUCT_STYLE;
    chips[0].custom.Platform_ID = chips[1].custom.Platform_ID = PLATFORM_AUDION6;
    blank_done = 1;
}

static Chip *cur(void) { if (!blank_done) blank(); return &chips[side == 1]; }
static short box(void) { return open_ ? 0 : NO_PROGRAMMER; }

short InitializeDriver(void) { open_ = 1; return 0; }
short Close(void) { open_ = 0; return 0; }

short Detect(TDetect_Data *d)
{
    TParameters_Custom *c = &cur()->custom;
    int i;
    if (box()) return NO_PROGRAMMER;
    memset(d, 0, sizeof *d);
    d->Platform_ID = c->Platform_ID;
    d->AlgVer_Major = c->AlgVer_Major;
    d->AlgVer_Minor = c->AlgVer_Minor;
    d->LayoutVersion = c->LayoutVersion;
    d->MANF_ID = c->ManufacturerID;
    d->ModelID = c->ModelID;
    for (i = 0; i < 10; i++) d->MANF_reserve[i] = c->MANF_reserve[i];
    return 0;
}

short Get_params(short version, TParameters_Memory *p) { *p = cur()->params; return 0; }
short Set_params(short version, TParameters_Memory *p) { cur()->params = *p; return 0; }
short Get_config(short version, TParameters_Config *c) { *c = cur()->config; return 0; }
short Set_config(short version, TParameters_Config *c) { cur()->config = *c; return 0; }
short Get_MDA(short passcode, short version, TParameters_Custom *c) { *c = cur()->custom; return 0; }
short Set_MDA(short version, TParameters_Custom *c) { cur()->custom = *c; return 0; }

short Set_RL_channel(short channel) { side = channel; return 0; }
short Get_RL_channel(short *channel) { *channel = side; return 0; }
short Set_interface_type(short type) { iface = type; return 0; }
short Set_active_program(short p) { cur()->program = p; return box(); }
short Get_active_program(short *p) { *p = cur()->program; return box(); }
short SetProgram(short p) { cur()->program = p; return 0; }
short Set_Active_VC_Position(short pos) { cur()->params.VcPosition = pos; return box(); }

/* The response: ChipResponse.h's model of the memory parameters (the rows after VcPosition),
 * with the matrix gain, the equalizer (-40..0 dB in 2 dB steps) and six channels (kneepoints
 * 34..64 dB SPL in 2 dB steps). */
static const TResponseModel model = { .memories = 5, .matrix = 41, .eq = 0, .bands = 12, .centre = centre12,
    .eq_min = -40, .eq_step = 2, .channels = 6, .ratio = 24, .tk = 30, .ratio_next = 1, .tk_next = 1,
    .ratios = ratio16, .ratio_values = 16, .tk_min = 34, .tk_step = 2 };

short Get_FR_array(short input_level, TResponse *r)
{
    model_response(&model, cur()->params.v[0], cur()->program, input_level, r->element);
    return 0;
}
short Set_mic_response(TResponse *r) { return 0; }
short Set_rec_response(TResponse *r) { return 0; }

/* Box commands: nothing to send, so they only report whether the box is open. */
short Read(short page) { return box(); }
short Load(short page) { return box(); }
short Lock(short page) { return box(); }
short GetEEPROMData(void) { return box(); }
short SetToTest(short datversion, short manid) { return box(); }
short SetValidationMode(short mode) { return box(); }
short TestTone(short beeps) { return box(); }
short PlayTone(short freq, short level, short duration) { return box(); }
