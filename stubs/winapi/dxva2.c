/* Stand-in for dxva2.dll: two physical monitors, handles 1 and 2, that answer DDC/CI capability and VCP requests.
 * Subcode protocol: a value with bit 0x8000 selects (subcode << 8 | index) for the next read of that code; any other
 * value stores its low byte under its subcode (high byte). A read after a selection gives that subcode's value, or,
 * where the monitor holds a string under that subcode, four characters from index * 4: two in the maximum and two in
 * the current value, zero past the end. */
#include <stdint.h>
#include <string.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_GRAPHICS_DDCCI_VCP_NOT_SUPPORTED 0xC0262584
#define SELECT_BIT 0x8000
#define CAPABILITIES "(prot(monitor)type(lcd)model(IXV2701)cmds(01 02 03 0C E3 F3)vcp(10 60(0F 11) EA)mccs_ver(2.2))"

typedef struct
{
	unsigned char code;
	unsigned int maximum;
	unsigned int values[128];
	const char *strings[128];
	unsigned int selection;
} Vcp;

typedef struct
{
	const char *capabilities;
	Vcp vcps[3];
} Monitor;

void SetLastError(unsigned int error);

static Monitor monitors[] =
{
	{
		CAPABILITIES,
		{ { 0x10, 100, { 80 } }, { 0x60, 0x12, { 0x0F } }, { 0xEA, 0xFF, { 0, 1 }, { [2] = "1,2,3,4,6" } } },
	},
	{
		CAPABILITIES,
		{ { 0x10, 100, { 50 } }, { 0x60, 0x12, { 0x11 } }, { 0xEA, 0xFF, { 0, 2 }, { [2] = "1,2,4" } } },
	},
};

/* Gets the monitor of a physical monitor handle, or NULL with the last error set. */
static Monitor *GetMonitor(intptr_t handle)
{
	if (handle < 1 || handle > (intptr_t)(sizeof(monitors) / sizeof(monitors[0])))
	{
		SetLastError(ERROR_INVALID_HANDLE);
		return NULL;
	}

	return &monitors[handle - 1];
}

/* Gets a VCP code of the monitor of a handle, or NULL with the last error set. */
static Vcp *GetVcp(intptr_t handle, unsigned char code)
{
	Monitor *monitor = GetMonitor(handle);

	for (int i = 0; monitor != NULL && i < 3; i++)
	{
		if (monitor->vcps[i].code == code)
		{
			return &monitor->vcps[i];
		}
	}

	if (monitor != NULL)
	{
		SetLastError(ERROR_GRAPHICS_DDCCI_VCP_NOT_SUPPORTED);
	}

	return NULL;
}

/* Gets the length of the capabilities string, terminating null included. */
int GetCapabilitiesStringLength(intptr_t handle, unsigned int *length)
{
	Monitor *monitor = GetMonitor(handle);

	if (monitor == NULL)
	{
		return 0;
	}

	*length = strlen(monitor->capabilities) + 1;
	return 1;
}

/* Copies the capabilities string into a buffer of length characters. */
int CapabilitiesRequestAndCapabilitiesReply(intptr_t handle, char *buffer, unsigned int length)
{
	Monitor *monitor = GetMonitor(handle);

	if (monitor == NULL)
	{
		return 0;
	}

	if (length < strlen(monitor->capabilities) + 1)
	{
		SetLastError(ERROR_INVALID_PARAMETER);
		return 0;
	}

	strcpy(buffer, monitor->capabilities);
	return 1;
}

/* Reads the current and maximum value of a VCP code, as the subcode protocol says. */
int GetVCPFeatureAndVCPFeatureReply(intptr_t handle, unsigned char code, intptr_t *codeType, unsigned int *current, unsigned int *maximum)
{
	Vcp *vcp = GetVcp(handle, code);

	if (vcp == NULL)
	{
		return 0;
	}

	unsigned int subcode = (vcp->selection >> 8) & 0x7F;
	const char *string = vcp->strings[subcode];
	*codeType = 0;

	if (vcp->selection & SELECT_BIT && string != NULL)
	{
		size_t start = (vcp->selection & 0xFF) * 4;
		unsigned char characters[4] = { 0 };

		for (size_t i = 0; i < 4 && start + i < strlen(string); i++)
		{
			characters[i] = string[start + i];
		}

		*maximum = characters[0] << 8 | characters[1];
		*current = characters[2] << 8 | characters[3];
	}
	else
	{
		*maximum = vcp->maximum;
		*current = vcp->values[subcode];
	}

	vcp->selection = 0;
	return 1;
}

/* Sets a VCP code: a selection for the next read, or a value under its subcode. */
int SetVCPFeature(intptr_t handle, unsigned char code, unsigned int value)
{
	Vcp *vcp = GetVcp(handle, code);

	if (vcp == NULL)
	{
		return 0;
	}

	if (value & SELECT_BIT)
	{
		vcp->selection = value;
	}
	else
	{
		vcp->values[(value >> 8) & 0x7F] = value & 0xFF;
	}

	return 1;
}
