/* Stand-in for user32.dll: the display adapters and their monitors that EnumDisplayDevices reports.
 * The adapters bear the names that Mono's Windows Forms gives the screens under Xvfb; the third has no monitor. */
#include <stdio.h>
#include <string.h>

#define ERROR_INVALID_PARAMETER 87
#define EDD_GET_DEVICE_INTERFACE_NAME 1
#define DISPLAY_DEVICE_ATTACHED_TO_DESKTOP 1

/* DISPLAY_DEVICE with one-byte characters, as Mono marshals CharSet.Auto off Windows. */
typedef struct
{
	unsigned int cb;
	char DeviceName[32];
	char DeviceString[128];
	unsigned int StateFlags;
	char DeviceID[128];
	char DeviceKey[128];
} DisplayDevice;

void SetLastError(unsigned int error);

static const struct
{
	const char *name;
	const char *monitorInterfaceName;
} adapters[] =
{
	{ "Display 0", "\\\\?\\DISPLAY#IXV2701#5&1a2b3c&0&UID4352#{e6f07b5f-ee97-4a90-b076-33f57bf4eaa7}" },
	{ "Display 1", "\\\\?\\DISPLAY#IXV2701#5&1a2b3c&0&UID4353#{e6f07b5f-ee97-4a90-b076-33f57bf4eaa7}" },
	{ "Display 2", NULL },
};

#define ADAPTER_COUNT (sizeof(adapters) / sizeof(adapters[0]))

/* Fills displayDevice with adapter number index, or with monitor number index of the adapter named device. */
int EnumDisplayDevices(const char *device, unsigned int index, DisplayDevice *displayDevice, unsigned int flags)
{
	for (unsigned int i = 0; i < ADAPTER_COUNT; i++)
	{
		if (device == NULL ? i != index : strcmp(device, adapters[i].name) != 0 || index != 0 || adapters[i].monitorInterfaceName == NULL)
		{
			continue;
		}

		unsigned int cb = displayDevice->cb;
		memset(displayDevice, 0, sizeof(*displayDevice));
		displayDevice->cb = cb;
		displayDevice->StateFlags = DISPLAY_DEVICE_ATTACHED_TO_DESKTOP;

		if (device == NULL)
		{
			strcpy(displayDevice->DeviceName, adapters[i].name);
			strcpy(displayDevice->DeviceString, "IXVEVO Display Adapter");
			snprintf(displayDevice->DeviceID, sizeof(displayDevice->DeviceID), "PCI\\VEN_1AF4&DEV_1050&SUBSYS_1100%u", i);
		}
		else
		{
			snprintf(displayDevice->DeviceName, sizeof(displayDevice->DeviceName), "%s\\Monitor0", adapters[i].name);
			strcpy(displayDevice->DeviceString, "IXVEVO 27 Monitor");
			strcpy(displayDevice->DeviceID, flags & EDD_GET_DEVICE_INTERFACE_NAME ? adapters[i].monitorInterfaceName : "MONITOR\\IXV2701");
		}

		return 1;
	}

	SetLastError(ERROR_INVALID_PARAMETER);
	return 0;
}
