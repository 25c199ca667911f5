/*
 * Stand-in for IOBoard_ARM.dll, the native USB library that IOBoard_Device_ARM imports.
 * No board is attached here: this library simulates the ARM boards ("Red IOBoard") that the
 * IOBOARD_SIM setting names (entries "ARM:<serial>", e.g. "ARM:ARM-0001,ARM:ARM-0002,RED2:...";
 * entries of other kinds are left to their own stand-ins).
 *
 * Each simulated board keeps its state between calls and computes what it returns from it:
 * - analog outputs DAC1..4 are wired to the inputs ADC1..4, function generators 1/2 to FUNC1/2;
 *   the scope samples these at the board's sample rate (time taken from the clock), with
 *   triggering on either channel, the gain stage of ADC1/2 and a small offset error per board
 *   that the stored calibration corrects;
 * - the 16 digital lines read back what was written, the serial port's TX is looped to RX;
 * - the firmware loader erases, programs and verifies the 62976-byte image it is sent; after
 *   a good verify the board runs the new image (model and version read from the image).
 * Build: gcc -shared -fPIC -o libIOBoard_ARM.so IOBoard_ARM.c -lm -lpthread
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <math.h>
#include <time.h>
#include <ctype.h>
#include <pthread.h>

#define EXPORT __attribute__((visibility("default")))

#define USB_VID          0x1234
#define USB_PID_ARM      4096
#define MAX_BOARDS       16
#define DIO_LINES        16
#define FLASH_SIZE       63488
#define FLASH_PROG_SIZE  62976
#define FW_MODEL_AT      62944
#define FW_MODEL_LEN     15
#define FW_MAJOR_AT      62921
#define FW_MINOR_AT      62920
#define ERASE_SECONDS    1.5

static const char *MFG_NAME = "IOBoard";
static const char *PRODUCT_NAME = "Red IOBoard";
static const char *MODEL_NAME = "RED-IOBOARD-ARM";	/* 15 characters, as in the firmware image */

typedef struct {
	double freq;		/* programmed frequency (the triangle runs at half of it) */
	double phase;		/* degrees */
	int type;		/* 0 sine, 1 triangle, 2 square */
	uint8_t gain;		/* amplitude byte */
	uint8_t offset;		/* offset byte */
	double pkpk_v, offset_v;	/* output amplitude and offset in volts, from the two bytes */
} funcgen_t;

typedef struct board {
	char serial[64];
	int present;		/* named by IOBOARD_SIM at the last enumeration */
	int open;		/* handles opened and not closed */
	int err_code;		/* ADC offset error of this board, in codes of 2.5 V / 4096 */

	/* stored calibration */
	int cal_offset, cal_gain;
	uint16_t cal_offset_cal;

	/* running firmware */
	char model[FW_MODEL_LEN + 1];
	int ver_major, ver_minor;
	char build_time[16], build_date[16];

	double dac[4];
	uint8_t gain_code[2];	/* ADC1/ADC2 gain stage */
	int dio_dir[DIO_LINES], dio_latch[DIO_LINES];
	funcgen_t fg[2];
	int led_blinks;

	/* scope */
	uint8_t scope_settings;
	int trig_channel, trig_level;
	unsigned buf_units;
	unsigned ep_timeout_ms;
	int sample_rate;
	int scope_running, scope_nch, scope_in[2];

	/* serial port */
	uint8_t ser_setup;
	uint16_t ser_divisor, ser_fraction, ser_stream;
	uint8_t ser_fifo[4096];
	int ser_head, ser_count;
	uint8_t net_address, net_op, net_idx, net_val;
	int net_pending;

	/* firmware loader */
	int fw_mode;
	int fw_phase;		/* 0 command, 1 erasing, 2 programming, 3 verifying */
	double erase_until;
	uint8_t flash[FLASH_SIZE], flash_backup[FLASH_SIZE];
	unsigned fw_pos;
	int fw_verify_ok, fw_program_ok;
	uint8_t reply[8];
	int reply_count;
} board_t;

static board_t boards[MAX_BOARDS];
static int board_count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static double now_seconds(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec + ts.tv_nsec * 1e-9;
}

static void sleep_until(double t)
{
	double d = t - now_seconds();
	if (d <= 0)
		return;
	struct timespec ts;
	ts.tv_sec = (time_t)d;
	ts.tv_nsec = (long)((d - ts.tv_sec) * 1e9);
	nanosleep(&ts, NULL);
}

static void set_str(char **dst, const char *value)
{
	if (dst)
		*dst = strdup(value);	/* the caller's marshaller copies it back and frees it */
}

/* ---------------------------------------------------------------- boards and handles */

static void fg_update(funcgen_t *g);

static void power_up(board_t *b)
{
	int i;
	for (i = 0; i < 4; i++)
		b->dac[i] = 0.0;
	b->gain_code[0] = b->gain_code[1] = 0x00;
	for (i = 0; i < DIO_LINES; i++) {
		b->dio_dir[i] = 0;
		b->dio_latch[i] = 0;
	}
	for (i = 0; i < 2; i++) {
		b->fg[i].freq = 1000.0;
		b->fg[i].phase = 0.0;
		b->fg[i].type = 0;
		b->fg[i].gain = 201;
		b->fg[i].offset = 92;
		fg_update(&b->fg[i]);
	}
	b->scope_settings = 0;
	b->trig_channel = 0;
	b->trig_level = 2047;
	b->buf_units = 1;
	b->ep_timeout_ms = 200;
	b->sample_rate = 1;
	b->scope_running = 0;
	b->scope_nch = 1;
	b->scope_in[0] = 0;
	b->scope_in[1] = 1;
	b->ser_setup = 0;
	b->ser_count = b->ser_head = 0;
	b->net_pending = 0;
	b->fw_mode = 0;
	b->fw_phase = 0;
	b->reply_count = 0;
}

static void new_board(board_t *b, const char *serial)
{
	unsigned h = 5381;
	const char *p;
	memset(b, 0, sizeof(*b));
	snprintf(b->serial, sizeof(b->serial), "%s", serial);
	for (p = serial; *p; p++)
		h = h * 33 + (unsigned char)*p;
	b->err_code = 4 + (int)(h % 9);
	/* factory calibration: offset measured on AGND, span from AGND to AREF (1.25 V) */
	b->cal_offset = b->err_code;
	b->cal_gain = 2048;
	b->cal_offset_cal = (uint16_t)b->err_code;
	memcpy(b->model, MODEL_NAME, FW_MODEL_LEN);
	b->ver_major = 0x01;
	b->ver_minor = 0x53;
	snprintf(b->build_time, sizeof(b->build_time), "%s", __TIME__);
	snprintf(b->build_date, sizeof(b->build_date), "%s", __DATE__);
	memset(b->flash, 0xFF, FLASH_SIZE);
	memcpy(b->flash + FW_MODEL_AT, b->model, FW_MODEL_LEN);
	b->flash[FW_MAJOR_AT] = (uint8_t)b->ver_major;
	b->flash[FW_MINOR_AT] = (uint8_t)b->ver_minor;
	power_up(b);
}

/* Reads IOBOARD_SIM: the ARM entries are the attached boards, in the order given. */
static void scan_boards(void)
{
	const char *env = getenv("IOBOARD_SIM");
	char buf[4096];
	char *save = NULL, *tok;
	int i;
	for (i = 0; i < board_count; i++)
		boards[i].present = 0;
	if (!env)
		return;
	snprintf(buf, sizeof(buf), "%s", env);
	for (tok = strtok_r(buf, ",;", &save); tok; tok = strtok_r(NULL, ",;", &save)) {
		char *colon, *kind = tok, *serial, *end;
		while (isspace((unsigned char)*kind))
			kind++;
		colon = strchr(kind, ':');
		if (!colon)
			continue;
		*colon = 0;
		serial = colon + 1;
		while (isspace((unsigned char)*serial))
			serial++;
		end = serial + strlen(serial);
		while (end > serial && isspace((unsigned char)end[-1]))
			*--end = 0;
		if (strcasecmp(kind, "ARM") != 0 || !*serial)
			continue;
		for (i = 0; i < board_count; i++)
			if (strcmp(boards[i].serial, serial) == 0)
				break;
		if (i == board_count) {
			if (board_count == MAX_BOARDS)
				continue;
			new_board(&boards[board_count++], serial);
		}
		boards[i].present = 1;
	}
}

/* index among the present boards */
static board_t *board_at(int index)
{
	int i, n = 0;
	for (i = 0; i < board_count; i++)
		if (boards[i].present && n++ == index)
			return &boards[i];
	return NULL;
}

/* A handle is the board's address; a closed or unknown handle is refused. */
static board_t *board_of(void *h)
{
	int i;
	for (i = 0; i < board_count; i++)
		if (h == (void *)&boards[i])
			return boards[i].open ? &boards[i] : NULL;
	return NULL;
}

#define LOCKED_BOARD(h, fail) \
	board_t *b; \
	pthread_mutex_lock(&lock); \
	b = board_of(h); \
	if (!b) { pthread_mutex_unlock(&lock); return fail; }
#define UNLOCK() pthread_mutex_unlock(&lock)

EXPORT int attachedDevicesCount(uint16_t pid)
{
	int i, n = 0;
	if (pid != USB_PID_ARM)
		return 0;
	pthread_mutex_lock(&lock);
	scan_boards();
	for (i = 0; i < board_count; i++)
		n += boards[i].present;
	UNLOCK();
	return n;
}

static int fill_info(board_t *b, int *vid, int *pid, char **mfg, char **product, char **serial)
{
	if (vid)
		*vid = USB_VID;
	if (pid)
		*pid = USB_PID_ARM;
	set_str(mfg, MFG_NAME);
	set_str(product, PRODUCT_NAME);
	set_str(serial, b->serial);
	return 1;
}

EXPORT int deviceInfo(uint16_t pid, int index, int *vid, int *rpid, char **mfg, char **product, char **serial)
{
	board_t *b;
	int ok = 0;
	pthread_mutex_lock(&lock);
	if (board_count == 0)
		scan_boards();
	b = pid == USB_PID_ARM ? board_at(index) : NULL;
	if (b)
		ok = fill_info(b, vid, rpid, mfg, product, serial);
	UNLOCK();
	return ok;
}

EXPORT void *openDevice(uint16_t pid, int index)
{
	board_t *b;
	pthread_mutex_lock(&lock);
	if (board_count == 0)
		scan_boards();
	b = pid == USB_PID_ARM ? board_at(index) : NULL;
	if (b)
		b->open++;
	UNLOCK();
	return b;
}

EXPORT void *openDeviceWithEvents(uint16_t pid, int index, void *hWnd)
{
	(void)hWnd;	/* no window messages here: the board is opened without events */
	return openDevice(pid, index);
}

EXPORT void *notifyDeviceConnects(void *hWnd)
{
	(void)hWnd;	/* no hot-plug notification: the boards are fixed by IOBOARD_SIM */
	return NULL;
}

EXPORT void CloseDevice(void *h)
{
	LOCKED_BOARD(h, );
	if (--b->open == 0)
		b->scope_running = 0;
	UNLOCK();
}

EXPORT void closeDevice(void *h)
{
	CloseDevice(h);
}

EXPORT int DeviceInfoFromHandle(void *h, int *vid, int *pid, char **mfg, char **product, char **serial)
{
	int ok;
	LOCKED_BOARD(h, 0);
	ok = fill_info(b, vid, pid, mfg, product, serial);
	UNLOCK();
	return ok;
}

EXPORT int ExtendedDeviceInfo(void *h, int *vid, int *pid, char **mfg, char **product, char **serial,
	char **modelNum, int *verMajor, int *verMinor, char **usbSpeed, char **buildTime, char **buildDate)
{
	LOCKED_BOARD(h, 0);
	fill_info(b, vid, pid, mfg, product, serial);
	set_str(modelNum, b->model);
	if (verMajor)
		*verMajor = b->ver_major;
	if (verMinor)
		*verMinor = b->ver_minor;
	set_str(usbSpeed, "480 Mbps");
	set_str(buildTime, b->build_time);
	set_str(buildDate, b->build_date);
	UNLOCK();
	return 1;
}

EXPORT int RestartDevice(void *h)
{
	LOCKED_BOARD(h, 0);
	power_up(b);
	UNLOCK();
	return 1;
}

EXPORT int BlinkLED(void *h)
{
	LOCKED_BOARD(h, 0);
	b->led_blinks++;
	UNLOCK();
	return 1;
}

EXPORT int GetCalibrationData(void *h, int *adcOffset, int *adcGain, uint16_t *adcOffsetCal)
{
	LOCKED_BOARD(h, 0);
	if (adcOffset)
		*adcOffset = b->cal_offset;
	if (adcGain)
		*adcGain = b->cal_gain;
	if (adcOffsetCal)
		*adcOffsetCal = b->cal_offset_cal;
	UNLOCK();
	return 1;
}

/* Writes the calibration values into the board (used by the calibration dialog). */
EXPORT int SetCalibrationData(void *h, int adcOffset, int adcGain, uint16_t adcOffsetCal)
{
	LOCKED_BOARD(h, 0);
	b->cal_offset = adcOffset;
	b->cal_gain = adcGain;
	b->cal_offset_cal = adcOffsetCal;
	UNLOCK();
	return 1;
}

/* A raw vendor request: the board acknowledges any request code. */
EXPORT int TxCommand(void *h, uint8_t req, uint16_t index, uint16_t value)
{
	(void)req; (void)index; (void)value;
	LOCKED_BOARD(h, 0);
	UNLOCK();
	return 1;
}

/* ---------------------------------------------------------------- digital IO */

EXPORT int GetDigitalDirections(void *h, int **dirs, int *len)
{
	int i, n;
	LOCKED_BOARD(h, 0);
	n = (len && *len < DIO_LINES) ? *len : DIO_LINES;
	for (i = 0; i < n; i++)
		(*dirs)[i] = b->dio_dir[i];
	if (len)
		*len = n;
	UNLOCK();
	return 1;
}

EXPORT int GetDigitalStates(void *h, int **states, int *len)
{
	int i, n;
	LOCKED_BOARD(h, 0);
	n = (len && *len < DIO_LINES) ? *len : DIO_LINES;
	for (i = 0; i < n; i++)
		(*states)[i] = b->dio_latch[i];
	if (len)
		*len = n;
	UNLOCK();
	return 1;
}

EXPORT int GetDigitalDirection(void *h, int ch)
{
	int v;
	LOCKED_BOARD(h, 0);
	v = (ch >= 0 && ch < DIO_LINES) ? b->dio_dir[ch] : 0;
	UNLOCK();
	return v;
}

EXPORT int GetDigitalState(void *h, int ch)
{
	int v;
	LOCKED_BOARD(h, 0);
	v = (ch >= 0 && ch < DIO_LINES) ? b->dio_latch[ch] : 0;
	UNLOCK();
	return v;
}

EXPORT int SetDigitalDirections(void *h, const int *v, int len)
{
	int i;
	LOCKED_BOARD(h, 0);
	for (i = 0; i < len && i < DIO_LINES; i++)
		b->dio_dir[i] = v[i] ? 1 : 0;
	UNLOCK();
	return 1;
}

EXPORT int SetDigitalStates(void *h, const int *v, int len)
{
	int i;
	LOCKED_BOARD(h, 0);
	for (i = 0; i < len && i < DIO_LINES; i++)
		b->dio_latch[i] = v[i] ? 1 : 0;
	UNLOCK();
	return 1;
}

EXPORT int SetDigitalDirection(void *h, int ch, int val)
{
	LOCKED_BOARD(h, 0);
	if (ch < 0 || ch >= DIO_LINES) {
		UNLOCK();
		return 0;
	}
	b->dio_dir[ch] = val ? 1 : 0;
	UNLOCK();
	return 1;
}

EXPORT int SetDigitalState(void *h, int ch, int val)
{
	LOCKED_BOARD(h, 0);
	if (ch < 0 || ch >= DIO_LINES) {
		UNLOCK();
		return 0;
	}
	b->dio_latch[ch] = val ? 1 : 0;
	UNLOCK();
	return 1;
}

/* ---------------------------------------------------------------- analog */

static const char *LABELS[] = { "ADC1", "ADC2", "ADC3", "ADC4", "ADC5", "ADC6", "ADC7", "ADC8",
	"DB1", "DB2", "FUNC1", "FUNC2", "DAC1", "DAC2", "DAC3", "DAC4", "Temp", "AGND", "AREF", "AVDD/2" };
#define INPUT_CHANNELS 20

/* Gain stage of ADC1/ADC2: code, scope factor and offset, factor of the slow (DC) reading. */
static const struct { uint8_t code; double factor, offset, dc_factor; } GAINS[] = {
	{ 0x00, 8.156547, 0.997, 8.69 },
	{ 0x50, 6.67689, 0.82, 7.09 },
	{ 0xC0, 3.306, 0.425, 3.55 },
	{ 0xE3, 1.686, 0.225, 1.99 },
};

static int gain_index(uint8_t code)
{
	int i;
	for (i = 0; i < 4; i++)
		if (GAINS[i].code == code)
			return i;
	return 0;
}

EXPORT int analogInputChannelCount(void)
{
	return INPUT_CHANNELS;
}

EXPORT int analogOutputChannelCount(void)
{
	return 4;
}

EXPORT void channelLabel(int ch, char **label)
{
	set_str(label, (ch >= 0 && ch < INPUT_CHANNELS) ? LABELS[ch] : "");
}

/* amplitude (Vpp) and offset (V) of a generator from its bytes */
static double fg_pkpk(const funcgen_t *g)
{
	double x = g->gain;
	return 1.7682e-20 * pow(x, 10) - 2.141e-17 * pow(x, 9) + 1.1152e-14 * pow(x, 8) - 3.2645e-12 * pow(x, 7)
		+ 5.8872e-10 * pow(x, 6) - 6.7411e-08 * pow(x, 5) + 4.8649e-06 * pow(x, 4) - 0.00021143 * pow(x, 3)
		+ 0.0049698 * x * x - 0.046985 * x + 0.38404;
}

static double fg_offset(const funcgen_t *g)
{
	double o = g->offset;
	return 0.5775 * fg_pkpk(g) + (-2.7872e-5 * o * o + 0.022228 * o - 1.8099) - 0.447;
}

/* generator output in volts at time t */
static double fg_value(const funcgen_t *g, double t)
{
	double f = g->type == 1 ? g->freq / 2.0 : g->freq;
	double cyc = f * t + g->phase / 360.0;
	double frac = cyc - floor(cyc);
	double w;
	if (g->type == 1)
		w = frac < 0.5 ? 4.0 * frac - 1.0 : 3.0 - 4.0 * frac;
	else if (g->type == 2)
		w = frac < 0.5 ? 1.0 : -1.0;
	else
		w = sin(2.0 * M_PI * frac);
	return g->offset_v + g->pkpk_v / 2.0 * w;
}

static void fg_update(funcgen_t *g)
{
	g->pkpk_v = fg_pkpk(g);
	g->offset_v = fg_offset(g);
}

/* what is wired to an input, in volts (the analog outputs loop back into ADC1..4) */
static double input_volts(const board_t *b, int ch, double t)
{
	if (ch >= 0 && ch <= 3)
		return b->dac[ch];
	if (ch == 10 || ch == 11)
		return fg_value(&b->fg[ch - 10], t);
	if (ch >= 12 && ch <= 15)
		return b->dac[ch - 12];
	switch (ch) {
	case 16: return 0.75;	/* temperature sensor at 25 C */
	case 18: return 1.25;	/* reference */
	case 19: return 1.65;	/* AVDD / 2 */
	}
	return 0.0;		/* ADC5..8, DB1/2 open, AGND */
}

static double clamp(double v, double lo, double hi)
{
	return v < lo ? lo : (v > hi ? hi : v);
}

static double offset_error_volts(const board_t *b)
{
	return b->err_code * 2.5 / 4096.0;
}

/* slow converter reading, 0..2.5 V; FUNC inputs sit on a 1.25 V bias */
static double dc_reading(const board_t *b, int ch, double t)
{
	double v = input_volts(b, ch, t);
	if (ch == 0 || ch == 1)
		v = v / GAINS[gain_index(b->gain_code[ch])].dc_factor;
	else if (ch == 10 || ch == 11)
		v = v + 1.25;
	return clamp(v + offset_error_volts(b), 0.0, 2.5);
}

EXPORT double GetAnalogValue(void *h, int pos, int neg)
{
	double v, n = 0.0;
	LOCKED_BOARD(h, 0.0);
	if (pos < 0 || pos >= INPUT_CHANNELS) {
		UNLOCK();
		return 0.0;
	}
	v = dc_reading(b, pos, now_seconds());
	if (neg >= 0 && neg < INPUT_CHANNELS)
		n = dc_reading(b, neg, now_seconds());
	UNLOCK();
	return v - n;
}

EXPORT int SetAnalogValue(void *h, int ch, double volts)
{
	LOCKED_BOARD(h, 0);
	if (ch < 0 || ch > 3) {
		UNLOCK();
		return 0;
	}
	/* 12-bit converter over 0..2.5 V */
	b->dac[ch] = floor(clamp(volts, 0.0, 2.5) / 2.5 * 4095.0 + 0.5) * 2.5 / 4095.0;
	UNLOCK();
	return 1;
}

EXPORT int GetAnalogOutputValue(void *h, int ch, double *volts)
{
	LOCKED_BOARD(h, 0);
	if (ch < 0 || ch > 3) {
		UNLOCK();
		return 0;
	}
	*volts = b->dac[ch];
	UNLOCK();
	return 1;
}

EXPORT int setScopeGain(void *h, uint8_t ch, uint8_t code)
{
	LOCKED_BOARD(h, 0);
	if (ch > 1) {
		UNLOCK();
		return 0;
	}
	b->gain_code[ch] = GAINS[gain_index(code)].code;
	UNLOCK();
	return 1;
}

/* ---------------------------------------------------------------- scope */

EXPORT uint8_t getScopeSettings(void *h)
{
	uint8_t s;
	LOCKED_BOARD(h, 0);
	s = b->scope_settings;
	UNLOCK();
	return s;
}

EXPORT int setScopeSettings(void *h, uint8_t settings)
{
	LOCKED_BOARD(h, 0);
	b->scope_settings = settings;
	b->scope_nch = (settings & 0x10) ? 2 : 1;	/* bit 4: two channels, also while running */
	UNLOCK();
	return 1;
}

EXPORT int setupTrigger(void *h, uint8_t channel, int level)
{
	LOCKED_BOARD(h, 0);
	b->trig_channel = channel ? 1 : 0;
	b->trig_level = level;
	UNLOCK();
	return 1;
}

EXPORT int setScopeBufferSize(void *h, uint16_t units)
{
	LOCKED_BOARD(h, 0);
	b->buf_units = units ? units : 1;
	UNLOCK();
	return 1;
}

EXPORT int setEPTimeout(void *h, uint32_t ep, uint32_t ms)
{
	LOCKED_BOARD(h, 0);
	if (ep == 1)
		b->ep_timeout_ms = ms;
	UNLOCK();
	return 1;
}

EXPORT int SetSampleRate(void *h, int rate)
{
	LOCKED_BOARD(h, 0);
	b->sample_rate = rate;
	UNLOCK();
	return 1;
}

EXPORT int startScope(void *h, int numCh, int ch1, int ch2)
{
	LOCKED_BOARD(h, 0);
	if (numCh < 1 || numCh > 2 || ch1 < 0 || ch1 >= INPUT_CHANNELS || ch2 < 0 || ch2 >= INPUT_CHANNELS) {
		UNLOCK();
		return 0;
	}
	b->scope_nch = numCh;
	b->scope_in[0] = ch1;
	b->scope_in[1] = ch2;
	b->scope_running = 1;
	UNLOCK();
	return 1;
}

EXPORT int stopScope(void *h)
{
	LOCKED_BOARD(h, 0);
	b->scope_running = 0;
	UNLOCK();
	return 1;
}

/* Sample period per point: one channel 936 ksa/s (roll) or 113.7 ksa/s (burst),
   two channels 100.1 ksa/s (roll) or 65.6 ksa/s (burst). */
static double sample_period(const board_t *b)
{
	int burst = (b->scope_settings & 0x40) != 0;
	if (b->scope_nch == 2)
		return burst ? 15.235e-6 : 9.97e-6;
	return burst ? 8.791e-6 : 1.065e-6;
}

/* scope front end: the input in volts as seen by the converter (0..2.5 V) */
static double scope_volts(const board_t *b, int ch, double t)
{
	double x = input_volts(b, ch, t);
	if (ch == 0 || ch == 1) {
		int g = gain_index(b->gain_code[ch]);
		return 1.25 + (x + GAINS[g].offset) / GAINS[g].factor;
	}
	if (ch == 10 || ch == 11)
		return 1.25 + (x + 0.155) / 0.91019;
	return x;
}

/* scope converter word: 12-bit code of the front-end voltage through the converter's gain and
   offset, with this board's offset error */
static int32_t scope_code(const board_t *b, double v)
{
	double code = (v - 0.072 + offset_error_volts(b)) / 1.035 / 2.5 * 4095.0;
	return (int32_t)clamp(floor(code + 0.5), 0.0, 4095.0);
}

static void status_reply(int32_t *buf, int *len, int32_t word)
{
	buf[0] = word;
	*len = 1;
}

EXPORT int ReceiveBuffer(void *h, int ep, int32_t **pbuf, int *len)
{
	board_t snap;
	double period, t0, t, tstart, window, level, prev, cur, lo = 1e9, hi = -1e9;
	int mode, external, falling, found = 0, n, points, k, c;
	long i, steps;
	int32_t *buf = *pbuf;

	pthread_mutex_lock(&lock);
	{
		board_t *b = board_of(h);
		if (!b || ep != 1) {
			UNLOCK();
			return 0;
		}
		snap = *b;
	}
	UNLOCK();

	t0 = now_seconds();
	if (!snap.scope_running) {
		sleep_until(t0 + snap.ep_timeout_ms / 1000.0);
		status_reply(buf, len, 0xF000);
		return 1;
	}

	period = sample_period(&snap);
	n = *len;
	if (n > (int)(snap.buf_units * 512))
		n = snap.buf_units * 512;
	points = n / snap.scope_nch;

	mode = (snap.scope_settings >> 1) & 3;	/* 0 auto, 3 single, otherwise normal */
	external = (snap.scope_settings & 0x80) != 0;
	falling = (snap.scope_settings & 0x20) != 0;
	level = snap.trig_level / 4095.0 * 2.5;
	c = snap.scope_in[snap.trig_channel < snap.scope_nch ? snap.trig_channel : 0];

	/* wait for the trigger: auto mode gives up after a short while and runs free */
	window = (mode == 0 ? fmin(snap.ep_timeout_ms, 100) : snap.ep_timeout_ms) / 1000.0;
	tstart = t0;
	if (!external && snap.trig_level != 0xFFFF) {
		steps = (long)(window / period);
		prev = scope_volts(&snap, c, t0);
		for (i = 1; i <= steps; i++) {
			t = t0 + i * period;
			cur = scope_volts(&snap, c, t);
			if (cur < lo) lo = cur;
			if (cur > hi) hi = cur;
			if (falling ? (prev > level && cur <= level) : (prev < level && cur >= level)) {
				found = 1;
				tstart = t;
				break;
			}
			prev = cur;
		}
	}
	if (!found && mode != 0) {
		sleep_until(t0 + window);
		/* a level that the signal never reaches is reported apart from a plain time-out */
		status_reply(buf, len, (!external && (snap.trig_level == 0xFFFF || level < lo || level > hi)) ? 0xF1F1 : 0xF1F2);
		return 1;
	}

	for (k = 0; k < points; k++) {
		t = tstart + k * period;
		for (c = 0; c < snap.scope_nch; c++) {
			int32_t w = scope_code(&snap, scope_volts(&snap, snap.scope_in[c], t));
			if (!found)
				w |= 0x8000;	/* taken without reaching the trigger */
			buf[k * snap.scope_nch + c] = w;
		}
	}
	*len = points * snap.scope_nch;
	sleep_until(tstart + points * period);

	if (mode == 3) {	/* single shot: the scope stops after one triggered record */
		pthread_mutex_lock(&lock);
		{
			board_t *b = board_of(h);
			if (b)
				b->scope_running = 0;
		}
		UNLOCK();
	}
	return 1;
}

/* ---------------------------------------------------------------- function generators */

EXPORT int getFuncGenValues(void *h, int gen, double *hz, double *phaseDeg, int *type)
{
	LOCKED_BOARD(h, 0);
	if (gen < 0 || gen > 1) {
		UNLOCK();
		return 0;
	}
	*hz = b->fg[gen].freq;
	*phaseDeg = b->fg[gen].phase;
	*type = b->fg[gen].type;
	UNLOCK();
	return 1;
}

#define FG_SETTER(name, argtype, field, check) \
EXPORT int name(void *h, int gen, argtype v) \
{ \
	LOCKED_BOARD(h, 0); \
	if (gen < 0 || gen > 1 || !(check)) { UNLOCK(); return 0; } \
	b->fg[gen].field = v; \
	fg_update(&b->fg[gen]); \
	UNLOCK(); \
	return 1; \
}

FG_SETTER(setFuncGenFreq, double, freq, v >= 0 && v <= 20000.0)
FG_SETTER(setFuncGenPhase, double, phase, v >= -360.0 && v <= 720.0)
FG_SETTER(setFuncGenType, int, type, v >= 0 && v <= 2)
FG_SETTER(setFuncGenGain, uint8_t, gain, 1)
FG_SETTER(setFuncGenOffset, uint8_t, offset, 1)

EXPORT int setFuncGen(void *h, int gen, double hz, double phaseDeg, int type)
{
	return setFuncGenFreq(h, gen, hz) && setFuncGenPhase(h, gen, phaseDeg) && setFuncGenType(h, gen, type);
}

EXPORT uint8_t getFuncGenGain(void *h, int gen)
{
	uint8_t v;
	LOCKED_BOARD(h, 0);
	v = (gen >= 0 && gen <= 1) ? b->fg[gen].gain : 0;
	UNLOCK();
	return v;
}

EXPORT uint8_t getFuncGenOffset(void *h, int gen)
{
	uint8_t v;
	LOCKED_BOARD(h, 0);
	v = (gen >= 0 && gen <= 1) ? b->fg[gen].offset : 0;
	UNLOCK();
	return v;
}

/* ---------------------------------------------------------------- serial port (TX looped to RX) */

EXPORT int SetupSerialPort(void *h, uint8_t bits)
{
	LOCKED_BOARD(h, 0);
	b->ser_setup = bits & 3;
	UNLOCK();
	return 1;
}

EXPORT int SerialBaud(void *h, uint16_t divisor, uint16_t fraction)
{
	LOCKED_BOARD(h, 0);
	b->ser_divisor = divisor;
	b->ser_fraction = fraction;
	UNLOCK();
	return 1;
}

EXPORT int SerialTx(void *h, uint8_t data)
{
	LOCKED_BOARD(h, 0);
	if (!(b->ser_setup & 1) || b->ser_count == (int)sizeof(b->ser_fifo)) {
		UNLOCK();
		return 0;
	}
	b->ser_fifo[(b->ser_head + b->ser_count++) % sizeof(b->ser_fifo)] = data;
	UNLOCK();
	return 1;
}

static int fifo_pop(board_t *b)
{
	int v;
	if (b->ser_count == 0)
		return -1;
	v = b->ser_fifo[b->ser_head];
	b->ser_head = (b->ser_head + 1) % sizeof(b->ser_fifo);
	b->ser_count--;
	return v;
}

EXPORT uint8_t SerialRx(void *h)
{
	int v;
	LOCKED_BOARD(h, 0);
	v = fifo_pop(b);
	UNLOCK();
	return v < 0 ? 0 : (uint8_t)v;
}

EXPORT int SerialRxBuffer(void *h, int ep, uint8_t **pbuf, int *len)
{
	int n = 0, v;
	LOCKED_BOARD(h, 0);
	while (n < *len && n < 1024 && (v = fifo_pop(b)) >= 0)
		(*pbuf)[n++] = (uint8_t)v;
	*len = n;
	UNLOCK();
	(void)ep;
	return n > 0;
}

EXPORT int SerialStream(void *h, uint16_t settings)
{
	LOCKED_BOARD(h, 0);
	b->ser_stream = settings;
	UNLOCK();
	return 1;
}

EXPORT int SerialTxNetwork(void *h, uint8_t op, uint8_t idx, uint8_t val)
{
	LOCKED_BOARD(h, 0);
	if ((b->ser_setup & 3) != 3) {
		UNLOCK();
		return 0;
	}
	b->net_op = op;
	b->net_idx = idx;
	b->net_val = val;
	b->net_pending = 1;
	UNLOCK();
	return 1;
}

EXPORT uint16_t SerialPacketRX(void *h, uint8_t *opcode)
{
	uint16_t v = 0;
	LOCKED_BOARD(h, 0);
	if (b->net_pending) {
		*opcode = b->net_op;
		v = (uint16_t)((b->net_idx << 8) | b->net_val);
		b->net_pending = 0;
	}
	UNLOCK();
	return v;
}

EXPORT int SerialChangeAddress(void *h, uint8_t address)
{
	LOCKED_BOARD(h, 0);
	b->net_address = address;
	UNLOCK();
	return 1;
}

/* ---------------------------------------------------------------- firmware loader */

EXPORT int startFirmwareMode(void *h)
{
	LOCKED_BOARD(h, 0);
	b->scope_running = 0;
	b->fw_mode = 1;
	b->fw_phase = 0;
	b->reply_count = 0;
	UNLOCK();
	return 1;
}

static void queue_reply(board_t *b, uint8_t v)
{
	if (b->reply_count < (int)sizeof(b->reply))
		b->reply[b->reply_count++] = v;
}

static void fw_command(board_t *b, uint8_t cmd)
{
	switch (cmd) {
	case 0xF1:		/* hello */
		queue_reply(b, 0x1F);
		break;
	case 0xE0:		/* erase the program area */
		memcpy(b->flash_backup, b->flash, FLASH_SIZE);
		memset(b->flash, 0xFF, FLASH_PROG_SIZE);
		b->erase_until = now_seconds() + ERASE_SECONDS;
		b->fw_phase = 1;
		b->fw_program_ok = b->fw_verify_ok = 0;
		break;
	case 0xF0:		/* program blocks */
		b->fw_phase = 2;
		b->fw_pos = 0;
		break;
	case 0xF5:		/* verify blocks */
		b->fw_phase = 3;
		b->fw_pos = 0;
		b->fw_verify_ok = b->fw_program_ok;
		break;
	case 0x99:		/* leave the loader: run the image if it verified */
		if (b->fw_verify_ok) {
			memcpy(b->model, b->flash + FW_MODEL_AT, FW_MODEL_LEN);
			b->model[FW_MODEL_LEN] = 0;
			b->ver_major = b->flash[FW_MAJOR_AT];
			b->ver_minor = b->flash[FW_MINOR_AT];
			time_t now = time(NULL);
			struct tm tm;
			localtime_r(&now, &tm);
			strftime(b->build_time, sizeof(b->build_time), "%H:%M:%S", &tm);
			strftime(b->build_date, sizeof(b->build_date), "%b %d %Y", &tm);
		}
		b->fw_mode = 0;
		b->fw_phase = 0;
		break;
	}
}

static void fw_block(board_t *b, const uint8_t *data, int n)
{
	int i;
	for (i = 0; i < n && b->fw_pos < FLASH_PROG_SIZE; i++, b->fw_pos++) {
		if (b->fw_phase == 2)
			b->flash[b->fw_pos] = data[i];
		else if (b->flash[b->fw_pos] != data[i])
			b->fw_verify_ok = 0;
	}
	queue_reply(b, 0x11);
	if (b->fw_pos < FLASH_PROG_SIZE)
		return;
	if (b->fw_phase == 2) {
		/* the loader takes only an image built for this board's model */
		b->fw_program_ok = memcmp(b->flash + FW_MODEL_AT, b->model, FW_MODEL_LEN) == 0;
		if (!b->fw_program_ok)
			memcpy(b->flash, b->flash_backup, FLASH_SIZE);
		queue_reply(b, b->fw_program_ok ? 0x0F : 0xEE);
	} else {
		queue_reply(b, b->fw_verify_ok ? 0x5F : 0xEE);
	}
	b->fw_phase = 0;
}

EXPORT int RawTransfer(void *h, int ep, uint8_t *buf, int *len)
{
	int wait_busy = 0;
	LOCKED_BOARD(h, 0);
	if (!b->fw_mode) {
		UNLOCK();
		return 0;
	}
	if (ep == 2) {
		if (b->fw_phase == 2 || b->fw_phase == 3)
			fw_block(b, buf, *len);
		else if (*len > 0)
			fw_command(b, buf[0]);
	} else if (ep == 1) {
		if (b->fw_phase == 1) {
			/* erasing: busy until the erase time is over */
			if (now_seconds() < b->erase_until) {
				buf[0] = 0x11;
				*len = 1;
				wait_busy = 1;
			} else {
				b->fw_phase = 0;
				buf[0] = 0x0E;
				*len = 1;
			}
		} else if (b->reply_count > 0 && *len > 0) {
			buf[0] = b->reply[0];
			memmove(b->reply, b->reply + 1, --b->reply_count);
			*len = 1;
		} else {
			*len = 0;
		}
	}
	UNLOCK();
	if (wait_busy) {
		struct timespec ts = { 0, 10 * 1000 * 1000 };
		nanosleep(&ts, NULL);
	}
	return 1;
}
