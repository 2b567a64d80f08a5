/* Stand-in for NALNL1.DLL, the NAL-NL1 prescription calculator that
 * JALTENIX.Fitting.Prescriptions.NALNL1 (010, TNALNL_DLL_Wrapper) calls. This is NOT NAL-NL1:
 * it only has the 17 entry points TNALNL1 calls and computes its outputs from its inputs by a
 * plain rule of its own:
 *  - thresholds AC/BC are the 9 audiometric points 250..8000 Hz; a point outside -10..120 dB HL
 *    (e.g. 999, no response) is skipped; each of the 19 third-octave points 125..8000 Hz takes
 *    the threshold H interpolated on log frequency (the nearest one beyond the ends);
 *  - insertion gain at input level L: half gain plus a quarter of the air-bone gap, minus
 *    5 dB per octave below 1 kHz, with compression ratio CR = 1 + H/100 around 60 dB:
 *    REIG = 0.5 H + 0.25 (AC - BC) - 5 log2(1000/f) + (60 - L)(1 - 1/CR), 3 dB less for two
 *    aids; with MPO limiting, output L + gain is kept under 95 + H/2; gain is never negative;
 *  - aided gain REAG = REIG + REUR; 2-cc coupler gain = REAG - RECD, less 1.5 dB per vent step
 *    and octave below 1 kHz; ear-simulator gain = coupler gain + 3 dB;
 *  - REUR, RECD and REDD are the individual values last set (user data) or else predicted
 *    by simple curves (REUR: 12 dB resonance at 2.7 kHz, RECD: 4 + 4 log2(f/500) in 0..14 dB);
 *  - crossovers (kHz) are spaced evenly on log frequency between 0.5 and 4 kHz, channel
 *    centres are the geometric means of their edges, compression thresholds are the wideband
 *    value (52 dB if 0) less 5 dB for narrow band, channel CR follows the rule above.
 * Returns 0 for success, 7 for a channel count outside 1..18. */
#include <math.h>

static const double F19[19] = { 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600,
                                 2000, 2500, 3150, 4000, 5000, 6300, 8000 };
static const double F9[9] = { 250, 500, 1000, 1500, 2000, 3000, 4000, 6000, 8000 };

static double recd9[9], reur9[9], redd9[9], bwc[19];
static int have_recd, have_reur, have_redd;

/* value of a 9-point curve at f, interpolated on log2 frequency; points outside lo..hi skipped */
static double at(const double *v9, double f, double lo, double hi)
{
    int i, below = -1, above = -1;
    for (i = 0; i < 9; i++)
        if (v9[i] >= lo && v9[i] <= hi) {
            if (F9[i] <= f) below = i;
            if (F9[i] >= f && above < 0) above = i;
        }
    if (below < 0 && above < 0) return 0;
    if (below < 0) return v9[above];
    if (above < 0 || above == below) return v9[below];
    return v9[below] + (v9[above] - v9[below]) * log2(f / F9[below]) / log2(F9[above] / F9[below]);
}

static double thr(const int *a9, double f)
{
    double v[9];
    int i;
    for (i = 0; i < 9; i++) v[i] = a9[i];
    return at(v, f, -10, 120);
}

static double reur_pred(double f) { double o = log2(f / 2700); return 12 * exp(-o * o / 0.5); }
static double recd_pred(double f) { double r = 4 + 4 * log2(f / 500); return r < 0 ? 0 : r > 14 ? 14 : r; }
static double reur(double f) { return have_reur ? at(reur9, f, -1e9, 1e9) : reur_pred(f); }
static double recd(double f) { return have_recd ? at(recd9, f, -1e9, 1e9) : recd_pred(f); }

static double reig(const int *AC, const int *BC, double f, double L, int limiting, int noOfAids)
{
    double H = thr(AC, f), gap = H - thr(BC, f), g;
    g = 0.5 * H + 0.25 * (gap > 0 ? gap : 0) + (60 - L) * (1 - 1 / (1 + H / 100));
    if (f < 1000) g -= 5 * log2(1000 / f);
    if (noOfAids == 1) g -= 3;
    if (limiting && L + g > 95 + H / 2) g = 95 + H / 2 - L;
    return g < 0 ? 0 : g;
}

/* output 0 REIG, 1 REAG, 2 2-cc coupler, 3 ear simulator */
static void gains(double *out, int output, const int *AC, const int *BC, double L, int limiting,
                  int noOfAids, int vent, int *lineType)
{
    int i;
    for (i = 0; i < 19; i++) {
        double f = F19[i], g = reig(AC, BC, f, L, limiting, noOfAids);
        if (output >= 1) g += reur(f);
        if (output >= 2) g -= recd(f) + (f < 1000 ? 1.5 * vent * log2(1000 / f) : 0);
        if (output == 3) g += 3;
        out[i] = g;
        if (lineType) lineType[i] = 0;
    }
}

int RealEarInsertionGain(double *REIR, int *AC, int *BC, int L, int limiting, int channels,
                         int direction, int mic, int *ACother, int noOfAids)
{ gains(REIR, 0, AC, BC, L, limiting, noOfAids, 0, 0); return 0; }

int RealEarAidedGain(double *REAG, int *AC, int *BC, int L, int direction, int mic, int limiting,
                     int channels, int *ACother, int noOfAids, int useLevel, int level)
{ gains(REAG, 1, AC, BC, useLevel ? level : L, limiting, noOfAids, 0, 0); return 0; }

int TccCouplerGain(double *TccCG, int *AC, int *BC, int L, int direction, int mic, int limiting,
                   int channels, int target, int aidType, int *ACother, int noOfAids, int useLevel,
                   int level, int tubing, int vent, int RECDmeasType, int *lineType)
{ gains(TccCG, 2, AC, BC, useLevel ? level : L, limiting, noOfAids, vent, lineType); return 0; }

int EarSimulatorGain(double *ESG, int *AC, int *BC, int L, int direction, int mic, int limiting,
                     int channels, int target, int aidType, int *ACother, int noOfAids, int tubing,
                     int vent, int RECDmeasType, int *lineType)
{ gains(ESG, 3, AC, BC, L, limiting, noOfAids, vent, lineType); return 0; }

int GainAt(double *Gain, int level, int channels, int bandWidth, int selection, int *centreFreq,
           int *AC, int *BC, int direction, int mic, int limiting, int target, int aidType,
           int *ACother, int noOfAids, int tubing, int vent, int RECDmeasType)
{ gains(Gain, selection, AC, BC, level, limiting, noOfAids, vent, 0); return 0; }

int CrossOverFrequencies(double *CFArray, int channels, int *AC, int *BC, int *FreqInCh)
{
    int i;
    if (channels < 1 || channels > 18) return 7;
    for (i = 0; i < 18; i++)
        CFArray[i] = (i >= 1 && i < channels) ? 0.5 * pow(8, (double)(i - 1) / (channels > 2 ? channels - 2 : 1)) : 0;
    if (channels == 2) CFArray[1] = 1.5;
    for (i = 0; i < 19; i++) { /* channel of each third-octave point */
        int c = 0;
        while (c + 1 < channels && F19[i] >= 1000 * CFArray[c + 1]) c++;
        FreqInCh[i] = c;
    }
    return 0;
}

int setBWC(int channels, double *crossOver)
{
    int i;
    if (channels < 1 || channels > 18) return 7;
    for (i = 0; i < 19; i++) bwc[i] = i < 18 ? crossOver[i] : 0;
    return 0;
}

int CenterFrequencies(int *centerF, double *CFArray, int channels)
{
    int i;
    if (channels < 1 || channels > 18) return 7;
    for (i = 0; i < 19; i++) {
        double lo = i == 0 ? 125 : 1000 * CFArray[i], hi = i + 1 < channels ? 1000 * CFArray[i + 1] : 8000;
        centerF[i] = i < channels ? (int)sqrt(lo * hi) : 0;
    }
    return 0;
}

int CompressionThreshold(double *CT, int bandWidth, int selection, int WBCT, int aidType,
                         int direction, int mic, int *calcCh)
{
    int i;
    for (i = 0; i < 19; i++)
        if (calcCh[i]) CT[i] = (WBCT ? WBCT : 52) - (bandWidth ? 5 : 0);
    return 0;
}

int CompressionRatio(double *CR, int channels, double *crossOver, int *centreFreq, int *AC, int *BC,
                     int direction, int mic, int limiting, int *ACother, int noOfAids)
{
    int i;
    if (channels < 1 || channels > 18) return 7;
    for (i = 0; i < 19; i++)
        CR[i] = (i < channels && centreFreq[i] > 0) ? 1 + thr(AC, centreFreq[i]) / 100 : 0;
    return 0;
}

int SetRECDindiv9(double *RECD) { int i; for (i = 0; i < 9; i++) recd9[i] = RECD[i]; have_recd = 1; return 0; }

int GetRECDindiv9(double *RECD, int measType, int dateOfBirth, int aidType, int tubing, int vent)
{
    int i;
    for (i = 0; i < 9; i++) RECD[i] = (measType == 0 || !have_recd) ? recd_pred(F9[i]) : recd9[i];
    return 0;
}

int SetREURindiv9(double *REUR, int defValues, int dateOfBirth, int direction, int mic)
{
    int i;
    have_reur = defValues == 1; /* dataUserSupplied */
    for (i = 0; i < 9 && have_reur; i++) reur9[i] = REUR[i];
    return 0;
}

int GetREURindiv9(double *REUR, int defValues, int dateOfBirth, int direction, int mic)
{ int i; for (i = 0; i < 9; i++) REUR[i] = reur(F9[i]); return 0; }

int SetREDDindiv9(double *REDD, int defValues)
{
    int i;
    have_redd = defValues == 1;
    for (i = 0; i < 9 && have_redd; i++) redd9[i] = REDD[i];
    return 0;
}

/* predicted REDD: 0 dB up to 1 kHz, rising 3 dB per octave above */
int GetREDDindiv9(double *REDD, int defValues)
{ int i; for (i = 0; i < 9; i++) REDD[i] = have_redd ? redd9[i] : (F9[i] > 1000 ? 3 * log2(F9[i] / 1000) : 0); return 0; }

int dllVersion(int *Major, int *Minor) { *Major = 0; *Minor = 1; return 0; }
