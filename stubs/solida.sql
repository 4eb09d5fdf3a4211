-- Reemplazo de la base SOLIDA (Oracle) en PostgreSQL: el paquete PK_AVISOS_PRIVACIDAD es un
-- esquema cuyas funciones hacen el trabajo de sus procedimientos. Npgsql llama cada una como
-- SELECT * FROM PK_AVISOS_PRIVACIDAD.NOMBRE("P_PARAMETRO" := $1): los parámetros de salida
-- son OUT (o INOUT con valor por omisión, donde las páginas los mandan como InputOutput).
-- Carga: psql -v raiz=<carpeta de los archivos de avisos> -f solida.sql
CREATE SCHEMA pk_avisos_privacidad;
SET search_path = pk_avisos_privacidad;

CREATE TABLE avisos (
    id integer PRIMARY KEY,
    descripcion varchar(100) NOT NULL,
    ruta varchar(400) NOT NULL
);

CREATE TABLE permisos_gral (
    usuario varchar(20) PRIMARY KEY
);

CREATE TABLE permisos_aviso (
    usuario varchar(20) NOT NULL,
    aviso integer NOT NULL REFERENCES avisos (id),
    PRIMARY KEY (usuario, aviso)
);

CREATE FUNCTION consulta_permiso_gral("P_USUARIO" varchar, OUT "P_EXISTE" varchar, OUT "P_MENSAJE" varchar)
LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM pk_avisos_privacidad.permisos_gral WHERE usuario = "P_USUARIO")
                THEN '1' ELSE '0' END::varchar, 'OK'::varchar
$$;

CREATE FUNCTION consulta_avisos("P_USUARIO" varchar)
RETURNS TABLE ("ID" integer, "DESCRIPCION" varchar)
LANGUAGE sql STABLE AS $$
    SELECT a.id, a.descripcion FROM pk_avisos_privacidad.avisos a
    WHERE EXISTS (SELECT 1 FROM pk_avisos_privacidad.permisos_gral WHERE usuario = "P_USUARIO")
    ORDER BY a.id
$$;

CREATE FUNCTION consulta_path("P_AVISO" integer, INOUT "P_PATH" varchar DEFAULT NULL, INOUT "P_MENSAJE" varchar DEFAULT NULL)
LANGUAGE sql STABLE AS $$
    SELECT (SELECT ruta FROM pk_avisos_privacidad.avisos WHERE id = "P_AVISO"), 'OK'::varchar
$$;

CREATE FUNCTION consulta_permiso_aviso("P_AVISO" integer, "P_USUARIO" varchar, OUT "P_EXISTE" varchar, OUT "P_MENSAJE" varchar)
LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM pk_avisos_privacidad.permisos_aviso WHERE aviso = "P_AVISO" AND usuario = "P_USUARIO")
                THEN '1' ELSE '0' END::varchar, 'OK'::varchar
$$;

-- Datos de muestra: 1234567 tiene permiso general y sobre los avisos 1, 2 y 4, no sobre el 3;
-- 7654321 no tiene permiso general. El aviso 4 apunta a una carpeta que no existe.
INSERT INTO avisos VALUES
    (1, 'Aviso de privacidad para clientes', :'raiz' || '/aviso_clientes.html'),
    (2, 'Aviso de privacidad para proveedores', :'raiz' || '/aviso_proveedores.html'),
    (3, 'Aviso de privacidad para empleados', :'raiz' || '/aviso_empleados.html'),
    (4, 'Aviso sin archivo', :'raiz' || '/faltante/aviso_inexistente.html');
INSERT INTO permisos_gral VALUES ('1234567');
INSERT INTO permisos_aviso VALUES ('1234567', 1), ('1234567', 2), ('1234567', 4);
